/*
 * Gives typed, handle-based read and write access to one entity's animation-movement component
 * data. The struct holds only an entity handle. Each property getter and setter passes that handle
 * to a matching static AnimationMovementAccessors method, so every read or write goes through the
 * accessor rather than through fields stored here. The nested Field class builds descriptors once:
 * a shape for the whole component and one typed value per component field. Explicit interface
 * members give query code the handle and the accessor's component set, and two static hooks
 * register create and delete handlers keyed by that same set.
 */
using System.ComponentModel;
using System.Numerics;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// EditorBrowsableState.Never hides the type from IntelliSense completion, but it stays public and
/// usable. The other two attributes mark it as a mixin with Replication.Both and tie it to
/// AnimationMovementComponent. Keep that typeof argument in step with the component type used
/// throughout Field.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(AnimationMovementComponent))]
public readonly struct AnimationMovement : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This is the only instance state. In a readonly struct it can be set only by the constructor
    /// or by the init accessor below, and default(AnimationMovement) carries default(EntityHandle).
    /// Copies of the struct carry the same handle value, so every copy hands identical handles to
    /// the accessors.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// These descriptors are created once, when Field is initialized, and shared after that. Each
    /// Value pairs this mixin, the component and a CLR type with one key from
    /// AnimationMovementComponent.Fields. The type argument must match the same-named instance
    /// property below; for example, DirectionalAxis is Vector2 in both places and LookAtPoint is
    /// Vector3 in both.
    /// </summary>
    public static class Field
    {
        /// <summary>
        /// This shape covers the whole component. Each Value below covers a single field.
        /// </summary>
        public static Shape<AnimationMovement> All { get; } = Shape.Of<AnimationMovement, AnimationMovementComponent>();
        public static Value<AnimationMovement, float> ActorRotation { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.ActorRotation);
        public static Value<AnimationMovement, float> ControlRotation { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.ControlRotation);
        public static Value<AnimationMovement, Vector2> DirectionalAxis { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, Vector2>(AnimationMovementComponent.Fields.DirectionalAxis);
        public static Value<AnimationMovement, float> DirectionalAxisLength { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.DirectionalAxisLength);
        public static Value<AnimationMovement, Vector3> ControlInputVector { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.ControlInputVector);
        public static Value<AnimationMovement, Vector3> LastControlInputVector { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.LastControlInputVector);
        public static Value<AnimationMovement, float> TurnInPlaceAngleThreshold { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.TurnInPlaceAngleThreshold);
        public static Value<AnimationMovement, float> ActorForwardPoseOffset { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.ActorForwardPoseOffset);
        public static Value<AnimationMovement, Vector3> LookAtPoint { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.LookAtPoint);
        public static Value<AnimationMovement, float> YawRotationDelta { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.YawRotationDelta);
        public static Value<AnimationMovement, float> RotationRate { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.RotationRate);
        public static Value<AnimationMovement, float> AnalogInputModifier { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.AnalogInputModifier);
        public static Value<AnimationMovement, Vector3> Velocity { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.Velocity);
        public static Value<AnimationMovement, Vector3> Acceleration { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.Acceleration);
        public static Value<AnimationMovement, float> CurrentOrientationAngle { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.CurrentOrientationAngle);
        public static Value<AnimationMovement, float> StartPoseAlpha { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.StartPoseAlpha);
        public static Value<AnimationMovement, float> LeanPoseAlpha { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.LeanPoseAlpha);
        public static Value<AnimationMovement, float> LeanVertical { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.LeanVertical);
        public static Value<AnimationMovement, float> LeanHorizontal { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.LeanHorizontal);
        public static Value<AnimationMovement, float> UpperBodyAngle { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.UpperBodyAngle);
        public static Value<AnimationMovement, float> HorizontalSpeed { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.HorizontalSpeed);
        public static Value<AnimationMovement, float> VerticalSpeed { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.VerticalSpeed);
        public static Value<AnimationMovement, float> StrideScale { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.StrideScale);
        public static Value<AnimationMovement, float> ClampedAxis { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.ClampedAxis);
        public static Value<AnimationMovement, float> MinMaxForwardAngle { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.MinMaxForwardAngle);
        public static Value<AnimationMovement, float> MinMaxBackwardAngle { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.MinMaxBackwardAngle);
        public static Value<AnimationMovement, float> CombatLeanVertical { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.CombatLeanVertical);
        public static Value<AnimationMovement, float> CombatLeanHorizontal { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.CombatLeanHorizontal);
        public static Value<AnimationMovement, Vector3> StrideDirection { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, Vector3>(AnimationMovementComponent.Fields.StrideDirection);
        public static Value<AnimationMovement, float> StandingLocomotionPlayRate { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.StandingLocomotionPlayRate);
        public static Value<AnimationMovement, float> StandingLocomotionSpeed { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.StandingLocomotionSpeed);
        public static Value<AnimationMovement, float> SneakingLocomotionPlayRate { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.SneakingLocomotionPlayRate);
        public static Value<AnimationMovement, float> SneakingLocomotionSpeed { get; } = Value.Of<AnimationMovement, AnimationMovementComponent, float>(AnimationMovementComponent.Fields.SneakingLocomotionSpeed);
    }

    /// <summary>
    /// Every property below follows this pattern: the getter and the setter pass _handle by in to
    /// the accessor pair named after the property. The setters compile on a readonly struct because
    /// they assign no field of the struct; the write goes wherever the accessor resolves the
    /// handle. Adding a property means adding a matching component field, a Field entry and both
    /// accessors.
    /// </summary>
    public float ActorRotation
    {
        get => AnimationMovementAccessors.GetActorRotation(in _handle);
        set => AnimationMovementAccessors.SetActorRotation(in _handle, value);
    }

    public float ControlRotation
    {
        get => AnimationMovementAccessors.GetControlRotation(in _handle);
        set => AnimationMovementAccessors.SetControlRotation(in _handle, value);
    }

    /// <summary>
    /// DirectionalAxis is the only Vector2 member. ControlInputVector, LastControlInputVector,
    /// LookAtPoint, Velocity, Acceleration and StrideDirection are Vector3, and the rest are float.
    /// </summary>
    public Vector2 DirectionalAxis
    {
        get => AnimationMovementAccessors.GetDirectionalAxis(in _handle);
        set => AnimationMovementAccessors.SetDirectionalAxis(in _handle, value);
    }

    /// <summary>
    /// Nothing in this struct recomputes this value when DirectionalAxis is set. The two are
    /// written independently, so callers keep them consistent.
    /// </summary>
    public float DirectionalAxisLength
    {
        get => AnimationMovementAccessors.GetDirectionalAxisLength(in _handle);
        set => AnimationMovementAccessors.SetDirectionalAxisLength(in _handle, value);
    }

    public Vector3 ControlInputVector
    {
        get => AnimationMovementAccessors.GetControlInputVector(in _handle);
        set => AnimationMovementAccessors.SetControlInputVector(in _handle, value);
    }

    /// <summary>
    /// This value is stored separately from ControlInputVector, and no code here copies one into
    /// the other. Carrying the previous input forward is left to whoever writes these properties.
    /// </summary>
    public Vector3 LastControlInputVector
    {
        get => AnimationMovementAccessors.GetLastControlInputVector(in _handle);
        set => AnimationMovementAccessors.SetLastControlInputVector(in _handle, value);
    }

    public float TurnInPlaceAngleThreshold
    {
        get => AnimationMovementAccessors.GetTurnInPlaceAngleThreshold(in _handle);
        set => AnimationMovementAccessors.SetTurnInPlaceAngleThreshold(in _handle, value);
    }

    public float ActorForwardPoseOffset
    {
        get => AnimationMovementAccessors.GetActorForwardPoseOffset(in _handle);
        set => AnimationMovementAccessors.SetActorForwardPoseOffset(in _handle, value);
    }

    public Vector3 LookAtPoint
    {
        get => AnimationMovementAccessors.GetLookAtPoint(in _handle);
        set => AnimationMovementAccessors.SetLookAtPoint(in _handle, value);
    }

    public float YawRotationDelta
    {
        get => AnimationMovementAccessors.GetYawRotationDelta(in _handle);
        set => AnimationMovementAccessors.SetYawRotationDelta(in _handle, value);
    }

    public float RotationRate
    {
        get => AnimationMovementAccessors.GetRotationRate(in _handle);
        set => AnimationMovementAccessors.SetRotationRate(in _handle, value);
    }

    public float AnalogInputModifier
    {
        get => AnimationMovementAccessors.GetAnalogInputModifier(in _handle);
        set => AnimationMovementAccessors.SetAnalogInputModifier(in _handle, value);
    }

    public Vector3 Velocity
    {
        get => AnimationMovementAccessors.GetVelocity(in _handle);
        set => AnimationMovementAccessors.SetVelocity(in _handle, value);
    }

    public Vector3 Acceleration
    {
        get => AnimationMovementAccessors.GetAcceleration(in _handle);
        set => AnimationMovementAccessors.SetAcceleration(in _handle, value);
    }

    public float CurrentOrientationAngle
    {
        get => AnimationMovementAccessors.GetCurrentOrientationAngle(in _handle);
        set => AnimationMovementAccessors.SetCurrentOrientationAngle(in _handle, value);
    }

    public float StartPoseAlpha
    {
        get => AnimationMovementAccessors.GetStartPoseAlpha(in _handle);
        set => AnimationMovementAccessors.SetStartPoseAlpha(in _handle, value);
    }

    public float LeanPoseAlpha
    {
        get => AnimationMovementAccessors.GetLeanPoseAlpha(in _handle);
        set => AnimationMovementAccessors.SetLeanPoseAlpha(in _handle, value);
    }

    public float LeanVertical
    {
        get => AnimationMovementAccessors.GetLeanVertical(in _handle);
        set => AnimationMovementAccessors.SetLeanVertical(in _handle, value);
    }

    public float LeanHorizontal
    {
        get => AnimationMovementAccessors.GetLeanHorizontal(in _handle);
        set => AnimationMovementAccessors.SetLeanHorizontal(in _handle, value);
    }

    public float UpperBodyAngle
    {
        get => AnimationMovementAccessors.GetUpperBodyAngle(in _handle);
        set => AnimationMovementAccessors.SetUpperBodyAngle(in _handle, value);
    }

    public float HorizontalSpeed
    {
        get => AnimationMovementAccessors.GetHorizontalSpeed(in _handle);
        set => AnimationMovementAccessors.SetHorizontalSpeed(in _handle, value);
    }

    public float VerticalSpeed
    {
        get => AnimationMovementAccessors.GetVerticalSpeed(in _handle);
        set => AnimationMovementAccessors.SetVerticalSpeed(in _handle, value);
    }

    public float StrideScale
    {
        get => AnimationMovementAccessors.GetStrideScale(in _handle);
        set => AnimationMovementAccessors.SetStrideScale(in _handle, value);
    }

    public float ClampedAxis
    {
        get => AnimationMovementAccessors.GetClampedAxis(in _handle);
        set => AnimationMovementAccessors.SetClampedAxis(in _handle, value);
    }

    public float MinMaxForwardAngle
    {
        get => AnimationMovementAccessors.GetMinMaxForwardAngle(in _handle);
        set => AnimationMovementAccessors.SetMinMaxForwardAngle(in _handle, value);
    }

    public float MinMaxBackwardAngle
    {
        get => AnimationMovementAccessors.GetMinMaxBackwardAngle(in _handle);
        set => AnimationMovementAccessors.SetMinMaxBackwardAngle(in _handle, value);
    }

    public float CombatLeanVertical
    {
        get => AnimationMovementAccessors.GetCombatLeanVertical(in _handle);
        set => AnimationMovementAccessors.SetCombatLeanVertical(in _handle, value);
    }

    public float CombatLeanHorizontal
    {
        get => AnimationMovementAccessors.GetCombatLeanHorizontal(in _handle);
        set => AnimationMovementAccessors.SetCombatLeanHorizontal(in _handle, value);
    }

    public Vector3 StrideDirection
    {
        get => AnimationMovementAccessors.GetStrideDirection(in _handle);
        set => AnimationMovementAccessors.SetStrideDirection(in _handle, value);
    }

    /// <summary>
    /// Standing and sneaking each have a separate play-rate field and speed field. No relation
    /// between a rate and its speed is enforced here; each setter writes only its own field.
    /// </summary>
    public float StandingLocomotionPlayRate
    {
        get => AnimationMovementAccessors.GetStandingLocomotionPlayRate(in _handle);
        set => AnimationMovementAccessors.SetStandingLocomotionPlayRate(in _handle, value);
    }

    public float StandingLocomotionSpeed
    {
        get => AnimationMovementAccessors.GetStandingLocomotionSpeed(in _handle);
        set => AnimationMovementAccessors.SetStandingLocomotionSpeed(in _handle, value);
    }

    public float SneakingLocomotionPlayRate
    {
        get => AnimationMovementAccessors.GetSneakingLocomotionPlayRate(in _handle);
        set => AnimationMovementAccessors.SetSneakingLocomotionPlayRate(in _handle, value);
    }

    public float SneakingLocomotionSpeed
    {
        get => AnimationMovementAccessors.GetSneakingLocomotionSpeed(in _handle);
        set => AnimationMovementAccessors.SetSneakingLocomotionSpeed(in _handle, value);
    }

    /// <summary>
    /// The constructor wraps the given handle as is. It does not check here that the entity has
    /// AnimationMovementComponent, so an unsuitable handle is only met later, inside the accessors.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public AnimationMovement(EntityHandle handle) => _handle = handle;

    /// <summary>
    /// This explicit implementation is reachable only through an IArchetypeQueryable-typed
    /// reference or a generic constrained on it. The init accessor lets the handle be set during
    /// object initialization; afterwards it is fixed, as it is on the constructor path.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    /// <summary>
    /// This is a read-only view of the same handle for code that works with IEntityShape.
    /// </summary>
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// The component set comes from the accessor class, the same value ObserveCreated and
    /// ObserveDeleted register under. Queries and observers therefore agree on which components
    /// make up this mixin.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => AnimationMovementAccessors.Components;

    /// <summary>
    /// Returns a copy of the struct. Because the handle is its only state, the copy refers to the
    /// same entity, and writes through either copy pass the same handle.
    /// </summary>
    public AnimationMovement Keep() => this;

    /// <summary>
    /// Registers the handler in CreateHandlerRegistry under this mixin's component set, so creation
    /// observers are keyed by the same set that queries use. Hidden from completion like the
    /// constructor.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(AnimationMovementAccessors.Components, handler);

    /// <summary>
    /// This is the deletion counterpart of ObserveCreated. It uses DeleteHandlerRegistry with the
    /// same component-set key, so a create observer and a delete observer for this mixin share one
    /// key.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(AnimationMovementAccessors.Components, handler);
}
