/*
 * Blends an animation-movement value toward a newer one, field by field and in place. The two
 * rotations go through AngleMath, vectors through the System.Numerics Lerp of their type, and
 * every other float through the local Lerp, all with the same fraction.
 */
using System.Numerics;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMpCSharpMod.Interpolation;

/// <summary>
/// Blends every value of a character's animation movement; the actor and control rotations turn the short way round.
/// The movement carries no position, so it never teleports: a character's jump shows in its transform.
/// </summary>
internal sealed class AnimationMovementInterpolation : IValueInterpolation<AnimationMovementComponent>
{
    /// <summary>
    /// Zero for any pair, so no two movement values ever look far apart; position distance is
    /// measured only by the transform's interpolation.
    /// </summary>
    public double GetDistance(AnimationMovementComponent a, AnimationMovementComponent b) => 0;

    /// <summary>
    /// The result replaces a: alpha 0 leaves it as it is and 1 makes each field equal b's. Alpha is
    /// not clamped, so for the plainly lerped fields a value outside 0 to 1 overshoots.
    /// </summary>
    public void Interpolate(ref AnimationMovementComponent a, AnimationMovementComponent b, double alpha)
    {
        float t = (float)alpha;
        a.ActorRotation = AngleMath.Lerp(a.ActorRotation, b.ActorRotation, t);
        a.ControlRotation = AngleMath.Lerp(a.ControlRotation, b.ControlRotation, t);
        // Axis and length blend separately, so midway the vector's length need not equal the
        // blended length: (1,0) to (0,1) at t = 0.5 gives (0.5,0.5), length about 0.71, while two
        // lengths of 1 stay 1.
        a.DirectionalAxis = Vector2.Lerp(a.DirectionalAxis, b.DirectionalAxis, t);
        a.DirectionalAxisLength = Lerp(a.DirectionalAxisLength, b.DirectionalAxisLength, t);
        a.ControlInputVector = Vector3.Lerp(a.ControlInputVector, b.ControlInputVector, t);
        a.LastControlInputVector = Vector3.Lerp(a.LastControlInputVector, b.LastControlInputVector, t);
        a.TurnInPlaceAngleThreshold = Lerp(a.TurnInPlaceAngleThreshold, b.TurnInPlaceAngleThreshold, t);
        a.ActorForwardPoseOffset = Lerp(a.ActorForwardPoseOffset, b.ActorForwardPoseOffset, t);
        a.LookAtPoint = Vector3.Lerp(a.LookAtPoint, b.LookAtPoint, t);
        a.RotationRate = Lerp(a.RotationRate, b.RotationRate, t);
        a.AnalogInputModifier = Lerp(a.AnalogInputModifier, b.AnalogInputModifier, t);
        a.Velocity = Vector3.Lerp(a.Velocity, b.Velocity, t);
        a.Acceleration = Vector3.Lerp(a.Acceleration, b.Acceleration, t);
        // CurrentOrientationAngle and the other angle fields below are blended as plain floats,
        // unlike the two rotations above.
        a.CurrentOrientationAngle = Lerp(a.CurrentOrientationAngle, b.CurrentOrientationAngle, t);
        a.StartPoseAlpha = Lerp(a.StartPoseAlpha, b.StartPoseAlpha, t);
        a.LeanPoseAlpha = Lerp(a.LeanPoseAlpha, b.LeanPoseAlpha, t);
        a.LeanVertical = Lerp(a.LeanVertical, b.LeanVertical, t);
        a.LeanHorizontal = Lerp(a.LeanHorizontal, b.LeanHorizontal, t);
        a.UpperBodyAngle = Lerp(a.UpperBodyAngle, b.UpperBodyAngle, t);
        a.HorizontalSpeed = Lerp(a.HorizontalSpeed, b.HorizontalSpeed, t);
        a.VerticalSpeed = Lerp(a.VerticalSpeed, b.VerticalSpeed, t);
        a.StrideScale = Lerp(a.StrideScale, b.StrideScale, t);
        a.ClampedAxis = Lerp(a.ClampedAxis, b.ClampedAxis, t);
        a.MinMaxForwardAngle = Lerp(a.MinMaxForwardAngle, b.MinMaxForwardAngle, t);
        a.MinMaxBackwardAngle = Lerp(a.MinMaxBackwardAngle, b.MinMaxBackwardAngle, t);
        a.CombatLeanVertical = Lerp(a.CombatLeanVertical, b.CombatLeanVertical, t);
        a.CombatLeanHorizontal = Lerp(a.CombatLeanHorizontal, b.CombatLeanHorizontal, t);
        a.StrideDirection = Vector3.Lerp(a.StrideDirection, b.StrideDirection, t);
        a.StandingLocomotionPlayRate = Lerp(a.StandingLocomotionPlayRate, b.StandingLocomotionPlayRate, t);
        a.StandingLocomotionSpeed = Lerp(a.StandingLocomotionSpeed, b.StandingLocomotionSpeed, t);
        a.SneakingLocomotionPlayRate = Lerp(a.SneakingLocomotionPlayRate, b.SneakingLocomotionPlayRate, t);
        a.SneakingLocomotionSpeed = Lerp(a.SneakingLocomotionSpeed, b.SneakingLocomotionSpeed, t);
    }

    /// <summary>
    /// Computes a + (b - a) * t: from 2 to 6 at t = 0.25 it gives 2 + 4 * 0.25 = 3.
    /// </summary>
    private static float Lerp(float a, float b, float t) => a + (b - a) * t;
}
