/*
 * Tracks pending changes to this animation and locomotion state as a bit mask, one bit per field
 * index. IsDirty reports whether any bit is set, and the two ClearDirty overloads reset either
 * every bit or a single one. Assign copies another instance's values member by member.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AnimationMovementComponent
{
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        // Zeroing the whole mask drops every pending change at once, so IsDirty reads false until
        // a bit is set again.
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask &= ~(1UL << field);

    /// <summary>
    /// Copies all 34 values through the members rather than overwriting the whole struct, so the
    /// source's _dirtyMask is never copied into this one.
    /// </summary>
    internal void Assign(in AnimationMovementComponent value)
    {
        ActorRotation = value.ActorRotation;
        ControlRotation = value.ControlRotation;
        DirectionalAxis = value.DirectionalAxis;
        DirectionalAxisLength = value.DirectionalAxisLength;
        ControlInputVector = value.ControlInputVector;
        LastControlInputVector = value.LastControlInputVector;
        TurnInPlaceAngleThreshold = value.TurnInPlaceAngleThreshold;
        ActorForwardPoseOffset = value.ActorForwardPoseOffset;
        LookAtPoint = value.LookAtPoint;
        YawRotationDelta = value.YawRotationDelta;
        RotationRate = value.RotationRate;
        AnalogInputModifier = value.AnalogInputModifier;
        Velocity = value.Velocity;
        Acceleration = value.Acceleration;
        CurrentOrientationAngle = value.CurrentOrientationAngle;
        StartPoseAlpha = value.StartPoseAlpha;
        LeanPoseAlpha = value.LeanPoseAlpha;
        LeanVertical = value.LeanVertical;
        LeanHorizontal = value.LeanHorizontal;
        UpperBodyAngle = value.UpperBodyAngle;
        HorizontalSpeed = value.HorizontalSpeed;
        VerticalSpeed = value.VerticalSpeed;
        StrideScale = value.StrideScale;
        ClampedAxis = value.ClampedAxis;
        MinMaxForwardAngle = value.MinMaxForwardAngle;
        MinMaxBackwardAngle = value.MinMaxBackwardAngle;
        CombatLeanVertical = value.CombatLeanVertical;
        CombatLeanHorizontal = value.CombatLeanHorizontal;
        StrideDirection = value.StrideDirection;
        StandingLocomotionPlayRate = value.StandingLocomotionPlayRate;
        StandingLocomotionSpeed = value.StandingLocomotionSpeed;
        SneakingLocomotionPlayRate = value.SneakingLocomotionPlayRate;
        SneakingLocomotionSpeed = value.SneakingLocomotionSpeed;
        SampleTime = value.SampleTime;
    }
}
