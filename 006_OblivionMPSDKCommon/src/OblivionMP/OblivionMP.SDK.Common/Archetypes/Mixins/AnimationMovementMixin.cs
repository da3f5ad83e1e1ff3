/*
 * Exposes each field of AnimationMovementComponent on an entity as a static getter, setter and
 * try-getter, all taking the entity handle by readonly reference. Getters fetch the component and
 * return one field. Setters write a single field through the handle's field-addressed Write and
 * leave the other fields as they were. Try-getters test for presence and read in one step, falling
 * back to zero or a zero vector. No state is kept here, so every call goes straight to the handle
 * and reads whatever was last stored by any writer.
 */
using System.ComponentModel;
using System.Numerics;
using JetBrains.Annotations;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
///     Accessors for the AnimationMovement component data on an actor (locomotion, lean, turn-in-place, stride, combat
///     lean): Has, and Get / Set / TryGet for each field.
/// </summary>
[PublicAPI]
[EditorBrowsable(EditorBrowsableState.Never)]
public static class AnimationMovementAccessors
{
    /// <summary>
    /// A set holding only AnimationMovementComponent. It is built once when the type initializes
    /// and the same instance is returned on every read, for code that works with component sets
    /// rather than with single component types.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<AnimationMovementComponent>();

    /// <summary>
    /// Tests presence only and reads no field. Calling it before a Get accessor lets a caller avoid
    /// depending on how GetComponent treats an entity without the component, which none of the
    /// getters here checks for.
    /// </summary>
    public static bool Has(in EntityHandle handle) => handle.HasComponent<AnimationMovementComponent>();

    #region ActorRotation

    /// <summary>
    /// Each getter looks the component up again and returns one field, so reading several fields
    /// repeats the lookup once per field. Nothing is cached between calls.
    /// </summary>
    public static float GetActorRotation(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().ActorRotation;

    /// <summary>
    /// Writes only the ActorRotation field, addressed by its field identifier. The generic float
    /// argument matches the field's type, and every other field of the component keeps its current
    /// value.
    /// </summary>
    public static void SetActorRotation(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.ActorRotation, value);

    /// <summary>
    /// Returns true with the stored value when the entity has the component. Otherwise the result
    /// is false and the out value is 0, so a stored 0 and a missing component can be told apart
    /// only by the returned bool.
    /// </summary>
    public static bool TryGetActorRotation(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.ActorRotation;
            return true;
        }

        // The out parameter has to be assigned on every path. 0 is the fallback used by every
        // float try-getter in this class.
        value = 0f;
        return false;
    }

    #endregion

    #region ControlRotation

    /// <summary>
    /// ControlRotation is a separate field from ActorRotation. Nothing here keeps the two in step,
    /// so setting one leaves the other unchanged.
    /// </summary>
    public static float GetControlRotation(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().ControlRotation;

    public static void SetControlRotation(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.ControlRotation, value);

    /// <summary>
    /// Uses the same single-lookup pattern as the ActorRotation try-getter. The presence check and
    /// the read cannot disagree, unlike a Has followed by a Get.
    /// </summary>
    public static bool TryGetControlRotation(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.ControlRotation;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region DirectionalAxis

    /// <summary>
    /// This is the only Vector2 field in the class. The Write type argument and the out parameter
    /// in this region are Vector2 to match.
    /// </summary>
    public static Vector2 GetDirectionalAxis(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().DirectionalAxis;

    /// <summary>
    /// Setting the axis does not recompute DirectionalAxisLength. A caller who changes the vector
    /// must write the length separately if the two are meant to agree.
    /// </summary>
    public static void SetDirectionalAxis(in EntityHandle handle, Vector2 value)
        => handle.Write<AnimationMovementComponent, Vector2>(AnimationMovementComponent.Fields.DirectionalAxis, value);

    public static bool TryGetDirectionalAxis(in EntityHandle handle, out Vector2 value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.DirectionalAxis;
            return true;
        }

        // The default for Vector2 is (0, 0), so a missing component reads as a zero axis.
        value = default;
        return false;
    }

    #endregion

    #region DirectionalAxisLength

    /// <summary>
    /// The length is stored as its own float and is not derived from DirectionalAxis here. For an
    /// axis of (3, 4), this getter returns whatever length was last written, not 5, unless a writer
    /// stored 5.
    /// </summary>
    public static float GetDirectionalAxisLength(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().DirectionalAxisLength;

    public static void SetDirectionalAxisLength(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.DirectionalAxisLength, value);

    public static bool TryGetDirectionalAxisLength(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.DirectionalAxisLength;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region ControlInputVector

    /// <summary>
    /// Holds the current input vector. It is separate from the previous input vector kept in
    /// LastControlInputVector.
    /// </summary>
    public static Vector3 GetControlInputVector(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().ControlInputVector;

    /// <summary>
    /// Writes only the current input vector and does not update LastControlInputVector. If the old
    /// value should move into the last-input field, the caller must copy it there, and must read it
    /// before this write because the write replaces it.
    /// </summary>
    public static void SetControlInputVector(in EntityHandle handle, Vector3 value)
        => handle.Write<AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.ControlInputVector, value);

    public static bool TryGetControlInputVector(in EntityHandle handle, out Vector3 value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.ControlInputVector;
            return true;
        }

        // The default for Vector3 is (0, 0, 0). The same zero-vector fallback applies to every
        // Vector3 try-getter below.
        value = default;
        return false;
    }

    #endregion

    #region LastControlInputVector

    /// <summary>
    /// Reads the separately stored previous input vector. This class changes that field only
    /// through SetLastControlInputVector.
    /// </summary>
    public static Vector3 GetLastControlInputVector(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().LastControlInputVector;

    /// <summary>
    /// The call is split across two lines only because of its length. It is the same single-field
    /// write as every other setter.
    /// </summary>
    public static void SetLastControlInputVector(in EntityHandle handle, Vector3 value)
        => handle.Write<AnimationMovementComponent, Vector3>(
            AnimationMovementComponent.Fields.LastControlInputVector, value);

    public static bool TryGetLastControlInputVector(in EntityHandle handle, out Vector3 value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.LastControlInputVector;
            return true;
        }

        value = default;
        return false;
    }

    #endregion

    #region TurnInPlaceAngleThreshold

    /// <summary>
    /// Returns the threshold exactly as stored. No accessor in this class compares it with an
    /// angle, so it takes effect only where other code reads it.
    /// </summary>
    public static float GetTurnInPlaceAngleThreshold(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().TurnInPlaceAngleThreshold;

    public static void SetTurnInPlaceAngleThreshold(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(
            AnimationMovementComponent.Fields.TurnInPlaceAngleThreshold, value);

    /// <summary>
    /// With no component this yields 0 and false. Callers should check the bool rather than treat 0
    /// as a configured threshold.
    /// </summary>
    public static bool TryGetTurnInPlaceAngleThreshold(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.TurnInPlaceAngleThreshold;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region ActorForwardPoseOffset

    public static float GetActorForwardPoseOffset(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().ActorForwardPoseOffset;

    /// <summary>
    /// No setter in this class checks ranges or clamps values. Out-of-range, infinite or NaN floats
    /// are stored as given and read back unchanged.
    /// </summary>
    public static void SetActorForwardPoseOffset(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(
            AnimationMovementComponent.Fields.ActorForwardPoseOffset, value);

    public static bool TryGetActorForwardPoseOffset(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.ActorForwardPoseOffset;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region LookAtPoint

    /// <summary>
    /// Returns the stored point as it is. Nothing here converts it relative to the actor's position
    /// or rotation.
    /// </summary>
    public static Vector3 GetLookAtPoint(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().LookAtPoint;

    public static void SetLookAtPoint(in EntityHandle handle, Vector3 value)
        => handle.Write<AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.LookAtPoint, value);

    /// <summary>
    /// A missing component yields the zero vector (0, 0, 0), which is also a valid point. Only the
    /// returned bool shows whether a point was actually read.
    /// </summary>
    public static bool TryGetLookAtPoint(in EntityHandle handle, out Vector3 value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.LookAtPoint;
            return true;
        }

        value = default;
        return false;
    }

    #endregion

    #region YawRotationDelta

    /// <summary>
    /// Stored independently of ActorRotation and RotationRate. No accessor here derives any one of
    /// these from the others.
    /// </summary>
    public static float GetYawRotationDelta(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().YawRotationDelta;

    public static void SetYawRotationDelta(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.YawRotationDelta, value);

    public static bool TryGetYawRotationDelta(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.YawRotationDelta;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region RotationRate

    public static float GetRotationRate(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().RotationRate;

    /// <summary>
    /// Replaces only the rate. Rotation fields such as ActorRotation are not advanced by this write
    /// or by any other accessor here.
    /// </summary>
    public static void SetRotationRate(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.RotationRate, value);

    public static bool TryGetRotationRate(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.RotationRate;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region AnalogInputModifier

    public static float GetAnalogInputModifier(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().AnalogInputModifier;

    /// <summary>
    /// A plain float field. Writing ControlInputVector does not change it, and it does not scale
    /// any other value within this class.
    /// </summary>
    public static void SetAnalogInputModifier(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.AnalogInputModifier, value);

    public static bool TryGetAnalogInputModifier(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.AnalogInputModifier;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region Velocity

    /// <summary>
    /// Velocity, Acceleration, HorizontalSpeed and VerticalSpeed are four independent fields.
    /// HorizontalSpeed and VerticalSpeed are not computed from the velocity here, so a writer who
    /// wants them to agree must set each one.
    /// </summary>
    public static Vector3 GetVelocity(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().Velocity;

    /// <summary>
    /// Writing a velocity leaves Acceleration untouched. The class does no integration between the
    /// two.
    /// </summary>
    public static void SetVelocity(in EntityHandle handle, Vector3 value)
        => handle.Write<AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.Velocity, value);

    /// <summary>
    /// Presence and read are handled by one TryGetComponent call, which avoids a separate Has
    /// followed by a Get.
    /// </summary>
    public static bool TryGetVelocity(in EntityHandle handle, out Vector3 value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.Velocity;
            return true;
        }

        value = default;
        return false;
    }

    #endregion

    #region Acceleration

    public static Vector3 GetAcceleration(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().Acceleration;

    public static void SetAcceleration(in EntityHandle handle, Vector3 value)
        => handle.Write<AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.Acceleration, value);

    public static bool TryGetAcceleration(in EntityHandle handle, out Vector3 value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.Acceleration;
            return true;
        }

        value = default;
        return false;
    }

    #endregion

    #region CurrentOrientationAngle

    public static float GetCurrentOrientationAngle(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().CurrentOrientationAngle;

    /// <summary>
    /// Stores the angle as given, with no wrapping. A write of 400 is stored and read back as 400,
    /// not as 40.
    /// </summary>
    public static void SetCurrentOrientationAngle(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.CurrentOrientationAngle, value);

    public static bool TryGetCurrentOrientationAngle(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.CurrentOrientationAngle;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region StartPoseAlpha

    public static float GetStartPoseAlpha(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().StartPoseAlpha;

    /// <summary>
    /// The alpha fields are plain floats with no 0-to-1 clamp here. A write of 1.5 is stored and
    /// read back as 1.5.
    /// </summary>
    public static void SetStartPoseAlpha(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.StartPoseAlpha, value);

    public static bool TryGetStartPoseAlpha(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.StartPoseAlpha;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region LeanPoseAlpha

    public static float GetLeanPoseAlpha(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().LeanPoseAlpha;

    /// <summary>
    /// Independent of StartPoseAlpha. Each pose alpha is read and written on its own.
    /// </summary>
    public static void SetLeanPoseAlpha(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.LeanPoseAlpha, value);

    public static bool TryGetLeanPoseAlpha(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.LeanPoseAlpha;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region LeanVertical

    /// <summary>
    /// LeanVertical and CombatLeanVertical are separate fields. Writing one leaves the other
    /// unchanged.
    /// </summary>
    public static float GetLeanVertical(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().LeanVertical;

    public static void SetLeanVertical(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.LeanVertical, value);

    public static bool TryGetLeanVertical(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.LeanVertical;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region LeanHorizontal

    public static float GetLeanHorizontal(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().LeanHorizontal;

    /// <summary>
    /// The horizontal lean has its own field. Changing it does not touch LeanVertical or either of
    /// the combat lean fields.
    /// </summary>
    public static void SetLeanHorizontal(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.LeanHorizontal, value);

    public static bool TryGetLeanHorizontal(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.LeanHorizontal;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region UpperBodyAngle

    public static float GetUpperBodyAngle(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().UpperBodyAngle;

    /// <summary>
    /// Written exactly as passed. The angle is not limited against MinMaxForwardAngle or
    /// MinMaxBackwardAngle in this class.
    /// </summary>
    public static void SetUpperBodyAngle(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.UpperBodyAngle, value);

    public static bool TryGetUpperBodyAngle(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.UpperBodyAngle;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region HorizontalSpeed

    /// <summary>
    /// Returns the stored horizontal speed as written. It is not the length of Velocity computed on
    /// read.
    /// </summary>
    public static float GetHorizontalSpeed(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().HorizontalSpeed;

    public static void SetHorizontalSpeed(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.HorizontalSpeed, value);

    public static bool TryGetHorizontalSpeed(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.HorizontalSpeed;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region VerticalSpeed

    public static float GetVerticalSpeed(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().VerticalSpeed;

    public static void SetVerticalSpeed(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.VerticalSpeed, value);

    public static bool TryGetVerticalSpeed(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.VerticalSpeed;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region StrideScale

    /// <summary>
    /// Returns the scale exactly as stored. It is not derived from the speed fields.
    /// </summary>
    public static float GetStrideScale(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().StrideScale;

    public static void SetStrideScale(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.StrideScale, value);

    /// <summary>
    /// If the component is missing the out value is 0, so a caller who multiplies by it without
    /// checking the result scales to zero.
    /// </summary>
    public static bool TryGetStrideScale(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.StrideScale;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region ClampedAxis

    /// <summary>
    /// No clamping happens in these accessors. The value is whatever was last written.
    /// </summary>
    public static float GetClampedAxis(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().ClampedAxis;

    public static void SetClampedAxis(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.ClampedAxis, value);

    public static bool TryGetClampedAxis(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.ClampedAxis;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region MinMaxForwardAngle

    /// <summary>
    /// Held as a single float, not a pair of bounds. Each of the two angle fields is read and
    /// written independently.
    /// </summary>
    public static float GetMinMaxForwardAngle(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().MinMaxForwardAngle;

    public static void SetMinMaxForwardAngle(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.MinMaxForwardAngle, value);

    public static bool TryGetMinMaxForwardAngle(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.MinMaxForwardAngle;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region MinMaxBackwardAngle

    public static float GetMinMaxBackwardAngle(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().MinMaxBackwardAngle;

    /// <summary>
    /// Writes only the backward value. MinMaxForwardAngle keeps its own value.
    /// </summary>
    public static void SetMinMaxBackwardAngle(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.MinMaxBackwardAngle, value);

    public static bool TryGetMinMaxBackwardAngle(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.MinMaxBackwardAngle;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region CombatLeanVertical

    public static float GetCombatLeanVertical(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().CombatLeanVertical;

    /// <summary>
    /// Combat lean values are stored apart from LeanVertical and LeanHorizontal, and no accessor
    /// here blends or selects between the two sets.
    /// </summary>
    public static void SetCombatLeanVertical(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(AnimationMovementComponent.Fields.CombatLeanVertical, value);

    public static bool TryGetCombatLeanVertical(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.CombatLeanVertical;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region CombatLeanHorizontal

    public static float GetCombatLeanHorizontal(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().CombatLeanHorizontal;

    public static void SetCombatLeanHorizontal(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(
            AnimationMovementComponent.Fields.CombatLeanHorizontal, value);

    public static bool TryGetCombatLeanHorizontal(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.CombatLeanHorizontal;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region StrideDirection

    /// <summary>
    /// Not normalized on write or read. A vector of (2, 0, 0) is stored and returned with length 2.
    /// </summary>
    public static Vector3 GetStrideDirection(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().StrideDirection;

    public static void SetStrideDirection(in EntityHandle handle, Vector3 value)
        => handle.Write<AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.StrideDirection, value);

    /// <summary>
    /// The zero-vector fallback has length 0, so a caller who normalizes the out value without
    /// checking the result divides by zero.
    /// </summary>
    public static bool TryGetStrideDirection(in EntityHandle handle, out Vector3 value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.StrideDirection;
            return true;
        }

        value = default;
        return false;
    }

    #endregion

    #region StandingLocomotionPlayRate

    /// <summary>
    /// Standing and sneaking locomotion each keep their own play rate and speed, four fields in
    /// all. This class never chooses between the two pairs, so the caller decides which pair
    /// applies.
    /// </summary>
    public static float GetStandingLocomotionPlayRate(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().StandingLocomotionPlayRate;

    public static void SetStandingLocomotionPlayRate(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(
            AnimationMovementComponent.Fields.StandingLocomotionPlayRate, value);

    public static bool TryGetStandingLocomotionPlayRate(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.StandingLocomotionPlayRate;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region StandingLocomotionSpeed

    public static float GetStandingLocomotionSpeed(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().StandingLocomotionSpeed;

    /// <summary>
    /// Writing the speed does not adjust StandingLocomotionPlayRate. Rate and speed change only
    /// through their own setters.
    /// </summary>
    public static void SetStandingLocomotionSpeed(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(
            AnimationMovementComponent.Fields.StandingLocomotionSpeed, value);

    public static bool TryGetStandingLocomotionSpeed(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.StandingLocomotionSpeed;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region SneakingLocomotionPlayRate

    public static float GetSneakingLocomotionPlayRate(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().SneakingLocomotionPlayRate;

    /// <summary>
    /// Sneaking values are written independently of the standing ones. Setting one pair leaves the
    /// other untouched.
    /// </summary>
    public static void SetSneakingLocomotionPlayRate(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(
            AnimationMovementComponent.Fields.SneakingLocomotionPlayRate, value);

    public static bool TryGetSneakingLocomotionPlayRate(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.SneakingLocomotionPlayRate;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion

    #region SneakingLocomotionSpeed

    public static float GetSneakingLocomotionSpeed(in EntityHandle handle)
        => handle.GetComponent<AnimationMovementComponent>().SneakingLocomotionSpeed;

    public static void SetSneakingLocomotionSpeed(in EntityHandle handle, float value)
        => handle.Write<AnimationMovementComponent, float>(
            AnimationMovementComponent.Fields.SneakingLocomotionSpeed, value);

    /// <summary>
    /// Follows the same pattern as every other try-getter: one lookup, then a false result with 0
    /// when the component is absent.
    /// </summary>
    public static bool TryGetSneakingLocomotionSpeed(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<AnimationMovementComponent>(out var comp))
        {
            value = comp.SneakingLocomotionSpeed;
            return true;
        }

        value = 0f;
        return false;
    }

    #endregion
}
