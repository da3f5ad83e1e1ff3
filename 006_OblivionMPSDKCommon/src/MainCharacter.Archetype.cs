#pragma warning disable
using System;
using System.Numerics;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

using OblivionMP.SDK.Common.Archetypes.Mixins;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// An actor controlled by another player
/// </summary>
[Archetype(Replication = BraviLor.SDK.Attributes.Replication.Both)]
[ExplicitComponent(typeof(MainCharacterComponent))]
[IncludeArchetype(typeof(Character))]
[Include(typeof(Appearance), "")]
[Include(typeof(CharacterIdentity), "")]
[Include(typeof(PlayerActivity), "")]
[Include(typeof(EffectsAttributes), "Effect")]
[Include(typeof(SkillAttributes), "Skill")]
[Include(typeof(SocialAttributes), "Social")]
[Include(typeof(Quiver), "")]
public readonly struct MainCharacter : IArchetype, IArchetypeQueryable, IEntityShape, IIndexed<PlayerId>
{
    readonly EntityHandle _handle;
    
    /// <summary>
    /// The ID of the player this character represents
    /// </summary>
    public BraviLor.Api.Idents.PlayerId PlayerId
    {
        get => MainCharacterAccessors.GetPlayerId(in _handle);
        set => MainCharacterAccessors.SetPlayerId(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public MainCharacter(EntityHandle handle) => _handle = handle;
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => MainCharacterAccessors.Components;
    
    public MainCharacter Keep() => this;
    public static class Field
    {
        public static Shape<MainCharacter> All { get; } = Shape.Of<MainCharacter, MainCharacterComponent>();
        public static Value<MainCharacter, PlayerId> PlayerId { get; } = Value.Of<MainCharacter, MainCharacterComponent, PlayerId>(MainCharacterComponent.Fields.PlayerId);
    }

    /// <summary>
    /// Gets the position of the root entity in world space (the level root component relative location)
    /// </summary>
    public Vector3 Position
    {
        get => TransformAccessors.GetPosition(in _handle);
        set => TransformAccessors.SetPosition(in _handle, value);
    }

    /// <summary>
    /// Gets the yaw rotation of the root entity in world space (the level root component relative rotation)
    /// </summary>
    public float Rotation
    {
        get => TransformAccessors.GetRotation(in _handle);
        set => TransformAccessors.SetRotation(in _handle, value);
    }

    /// <summary>
    /// Actor pitch/yaw/roll
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ActorRotation
    {
        get => AnimationMovementAccessors.GetActorRotation(in _handle);
        set => AnimationMovementAccessors.SetActorRotation(in _handle, value);
    }

    /// <summary>
    /// Control pitch/yaw/roll
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ControlRotation
    {
        get => AnimationMovementAccessors.GetControlRotation(in _handle);
        set => AnimationMovementAccessors.SetControlRotation(in _handle, value);
    }

    /// <summary>
    /// Control directional analog stick input
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector2 DirectionalAxis
    {
        get => AnimationMovementAccessors.GetDirectionalAxis(in _handle);
        set => AnimationMovementAccessors.SetDirectionalAxis(in _handle, value);
    }

    /// <summary>
    /// Clamped length of the directional axis
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float DirectionalAxisLength
    {
        get => AnimationMovementAccessors.GetDirectionalAxisLength(in _handle);
        set => AnimationMovementAccessors.SetDirectionalAxisLength(in _handle, value);
    }

    /// <summary>
    /// Calculated control input vector
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 ControlInputVector
    {
        get => AnimationMovementAccessors.GetControlInputVector(in _handle);
        set => AnimationMovementAccessors.SetControlInputVector(in _handle, value);
    }

    /// <summary>
    /// Used to calculate the control input vector next frame which will be compared with this
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 LastControlInputVector
    {
        get => AnimationMovementAccessors.GetLastControlInputVector(in _handle);
        set => AnimationMovementAccessors.SetLastControlInputVector(in _handle, value);
    }

    /// <summary>
    /// Threshold in angles to start turning while standing
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float TurnInPlaceAngleThreshold
    {
        get => AnimationMovementAccessors.GetTurnInPlaceAngleThreshold(in _handle);
        set => AnimationMovementAccessors.SetTurnInPlaceAngleThreshold(in _handle, value);
    }

    /// <summary>
    /// Pose offset of the actor
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ActorForwardPoseOffset
    {
        get => AnimationMovementAccessors.GetActorForwardPoseOffset(in _handle);
        set => AnimationMovementAccessors.SetActorForwardPoseOffset(in _handle, value);
    }

    /// <summary>
    /// The world position that this character is currently looking at
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 LookAtPoint
    {
        get => AnimationMovementAccessors.GetLookAtPoint(in _handle);
        set => AnimationMovementAccessors.SetLookAtPoint(in _handle, value);
    }

    /// <summary>
    /// The amount this character has rotated this frame (how fast this character is yawing right and left)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float YawRotationDelta
    {
        get => AnimationMovementAccessors.GetYawRotationDelta(in _handle);
        set => AnimationMovementAccessors.SetYawRotationDelta(in _handle, value);
    }

    /// <summary>
    /// The amount of yaw the character should rotate at any given moment
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float RotationRate
    {
        get => AnimationMovementAccessors.GetRotationRate(in _handle);
        set => AnimationMovementAccessors.SetRotationRate(in _handle, value);
    }

    /// <summary>
    /// Input modifier of the input: 0 from left analog stick released, 0.5 from walking input , 1 if from running input
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float AnalogInputModifier
    {
        get => AnimationMovementAccessors.GetAnalogInputModifier(in _handle);
        set => AnimationMovementAccessors.SetAnalogInputModifier(in _handle, value);
    }

    /// <summary>
    /// Velocity of the entity
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 Velocity
    {
        get => AnimationMovementAccessors.GetVelocity(in _handle);
        set => AnimationMovementAccessors.SetVelocity(in _handle, value);
    }

    /// <summary>
    /// Acceleration of the entity
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 Acceleration
    {
        get => AnimationMovementAccessors.GetAcceleration(in _handle);
        set => AnimationMovementAccessors.SetAcceleration(in _handle, value);
    }

    /// <summary>
    /// Orientation in the direction of it's movement (moving left would be -90.0f, moving right would be +90.0f)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CurrentOrientationAngle
    {
        get => AnimationMovementAccessors.GetCurrentOrientationAngle(in _handle);
        set => AnimationMovementAccessors.SetCurrentOrientationAngle(in _handle, value);
    }

    /// <summary>
    /// Pose alpha of the start animation
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StartPoseAlpha
    {
        get => AnimationMovementAccessors.GetStartPoseAlpha(in _handle);
        set => AnimationMovementAccessors.SetStartPoseAlpha(in _handle, value);
    }

    /// <summary>
    /// Pose alpha of lean
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanPoseAlpha
    {
        get => AnimationMovementAccessors.GetLeanPoseAlpha(in _handle);
        set => AnimationMovementAccessors.SetLeanPoseAlpha(in _handle, value);
    }

    /// <summary>
    /// Actor movement vertical lean amount
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanVertical
    {
        get => AnimationMovementAccessors.GetLeanVertical(in _handle);
        set => AnimationMovementAccessors.SetLeanVertical(in _handle, value);
    }

    /// <summary>
    /// Actor movement horizontal lean amount
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanHorizontal
    {
        get => AnimationMovementAccessors.GetLeanHorizontal(in _handle);
        set => AnimationMovementAccessors.SetLeanHorizontal(in _handle, value);
    }

    /// <summary>
    /// The angle value used to control the weapon animation (rotate hand to hold it steady)
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float UpperBodyAngle
    {
        get => AnimationMovementAccessors.GetUpperBodyAngle(in _handle);
        set => AnimationMovementAccessors.SetUpperBodyAngle(in _handle, value);
    }

    /// <summary>
    /// Horizontal movement speed
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float HorizontalSpeed
    {
        get => AnimationMovementAccessors.GetHorizontalSpeed(in _handle);
        set => AnimationMovementAccessors.SetHorizontalSpeed(in _handle, value);
    }

    /// <summary>
    /// Vertical movement speed
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float VerticalSpeed
    {
        get => AnimationMovementAccessors.GetVerticalSpeed(in _handle);
        set => AnimationMovementAccessors.SetVerticalSpeed(in _handle, value);
    }

    /// <summary>
    /// Current stride scale
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StrideScale
    {
        get => AnimationMovementAccessors.GetStrideScale(in _handle);
        set => AnimationMovementAccessors.SetStrideScale(in _handle, value);
    }

    /// <summary>
    /// The custom forward axis clamped so it will not swing when it is at the rear
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ClampedAxis
    {
        get => AnimationMovementAccessors.GetClampedAxis(in _handle);
        set => AnimationMovementAccessors.SetClampedAxis(in _handle, value);
    }

    /// <summary>
    /// Angle between -90.0 to 90.0 while player is moving forward or backward using any means
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float MinMaxForwardAngle
    {
        get => AnimationMovementAccessors.GetMinMaxForwardAngle(in _handle);
        set => AnimationMovementAccessors.SetMinMaxForwardAngle(in _handle, value);
    }

    /// <summary>
    /// Used for determining whether to use a backwards pose
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float MinMaxBackwardAngle
    {
        get => AnimationMovementAccessors.GetMinMaxBackwardAngle(in _handle);
        set => AnimationMovementAccessors.SetMinMaxBackwardAngle(in _handle, value);
    }

    /// <summary>
    /// Combat vertical movement lean amount
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CombatLeanVertical
    {
        get => AnimationMovementAccessors.GetCombatLeanVertical(in _handle);
        set => AnimationMovementAccessors.SetCombatLeanVertical(in _handle, value);
    }

    /// <summary>
    /// Combat horizontal movement lean amount
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CombatLeanHorizontal
    {
        get => AnimationMovementAccessors.GetCombatLeanHorizontal(in _handle);
        set => AnimationMovementAccessors.SetCombatLeanHorizontal(in _handle, value);
    }

    /// <summary>
    /// Stride direction
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 StrideDirection
    {
        get => AnimationMovementAccessors.GetStrideDirection(in _handle);
        set => AnimationMovementAccessors.SetStrideDirection(in _handle, value);
    }

    /// <summary>
    /// Standing animation play rate
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StandingLocomotionPlayRate
    {
        get => AnimationMovementAccessors.GetStandingLocomotionPlayRate(in _handle);
        set => AnimationMovementAccessors.SetStandingLocomotionPlayRate(in _handle, value);
    }

    /// <summary>
    /// Standing animation speed
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StandingLocomotionSpeed
    {
        get => AnimationMovementAccessors.GetStandingLocomotionSpeed(in _handle);
        set => AnimationMovementAccessors.SetStandingLocomotionSpeed(in _handle, value);
    }

    /// <summary>
    /// Sneaking animation play rate
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float SneakingLocomotionPlayRate
    {
        get => AnimationMovementAccessors.GetSneakingLocomotionPlayRate(in _handle);
        set => AnimationMovementAccessors.SetSneakingLocomotionPlayRate(in _handle, value);
    }

    /// <summary>
    /// Sneaking animation speed
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float SneakingLocomotionSpeed
    {
        get => AnimationMovementAccessors.GetSneakingLocomotionSpeed(in _handle);
        set => AnimationMovementAccessors.SetSneakingLocomotionSpeed(in _handle, value);
    }

    /// <summary>
    /// True if the character is in a combat stance
    /// </summary>
    public bool InCombatStance
    {
        get => AnimationStateAccessors.GetInCombatStance(in _handle);
        set => AnimationStateAccessors.SetInCombatStance(in _handle, value);
    }

    /// <summary>
    /// The currently active action by the animation controller (attack, equip, unequip, etc)
    /// </summary>
    public byte CurrentAnimAction
    {
        get => AnimationStateAccessors.GetCurrentAnimAction(in _handle);
        set => AnimationStateAccessors.SetCurrentAnimAction(in _handle, value);
    }

    /// <summary>
    /// The combo hit index (light attack: 0 left, 1 right, heavy attack: 2 can hit both)
    /// </summary>
    public int ComboHitIndex
    {
        get => AnimationStateAccessors.GetComboHitIndex(in _handle);
        set => AnimationStateAccessors.SetComboHitIndex(in _handle, value);
    }

    /// <summary>
    /// True if the weapon is drawn
    /// </summary>
    public bool WeaponDrawn
    {
        get => AnimationStateAccessors.GetWeaponDrawn(in _handle);
        set => AnimationStateAccessors.SetWeaponDrawn(in _handle, value);
    }

    /// <summary>
    /// True if the comparison weapon is drawn
    /// </summary>
    public bool CompWeaponDrawn
    {
        get => AnimationStateAccessors.GetCompWeaponDrawn(in _handle);
        set => AnimationStateAccessors.SetCompWeaponDrawn(in _handle, value);
    }

    public CharacterStateFlags CharacterStateFlags
    {
        get => AnimationStateAccessors.GetCharacterStateFlags(in _handle);
        set => AnimationStateAccessors.SetCharacterStateFlags(in _handle, value);
    }

    /// <summary>
    /// True if the running button was pressed
    /// </summary>
    public bool WantsToRun
    {
        get => AnimationStateAccessors.GetWantsToRun(in _handle);
        set => AnimationStateAccessors.SetWantsToRun(in _handle, value);
    }

    /// <summary>
    /// True if the controller should control the Yaw Rotation
    /// </summary>
    public bool UseControllerRotationYaw
    {
        get => AnimationStateAccessors.GetUseControllerRotationYaw(in _handle);
        set => AnimationStateAccessors.SetUseControllerRotationYaw(in _handle, value);
    }

    public bool UseRotationSpeedCurve
    {
        get => AnimationStateAccessors.GetUseRotationSpeedCurve(in _handle);
        set => AnimationStateAccessors.SetUseRotationSpeedCurve(in _handle, value);
    }

    public bool OrientRotationToMovement
    {
        get => AnimationStateAccessors.GetOrientRotationToMovement(in _handle);
        set => AnimationStateAccessors.SetOrientRotationToMovement(in _handle, value);
    }

    /// <summary>
    /// True if character wants to orient rotation towards his desired rotation (used for 'strafing')
    /// </summary>
    public bool UseControllerDesiredRotation
    {
        get => AnimationStateAccessors.GetUseControllerDesiredRotation(in _handle);
        set => AnimationStateAccessors.SetUseControllerDesiredRotation(in _handle, value);
    }

    public NativeString256 CurrentGait
    {
        get => AnimationStateAccessors.GetCurrentGait(in _handle);
        set => AnimationStateAccessors.SetCurrentGait(in _handle, value);
    }

    /// <summary>
    /// True if the character is currently moving
    /// </summary>
    public bool IsMoving
    {
        get => AnimationStateAccessors.GetIsMoving(in _handle);
        set => AnimationStateAccessors.SetIsMoving(in _handle, value);
    }

    /// <summary>
    /// True if the start animation allows orientation warping
    /// </summary>
    public bool CanUseOrientationWarping
    {
        get => AnimationStateAccessors.GetCanUseOrientationWarping(in _handle);
        set => AnimationStateAccessors.SetCanUseOrientationWarping(in _handle, value);
    }

    public bool IsStartCompleted
    {
        get => AnimationStateAccessors.GetIsStartCompleted(in _handle);
        set => AnimationStateAccessors.SetIsStartCompleted(in _handle, value);
    }

    /// <summary>
    /// True if feet should be locked (stops foot sliding) 
    /// </summary>
    public bool CanFootLock
    {
        get => AnimationStateAccessors.GetCanFootLock(in _handle);
        set => AnimationStateAccessors.SetCanFootLock(in _handle, value);
    }

    /// <summary>
    /// True if the animation controller should start an attack
    /// </summary>
    public bool AttackingRequest
    {
        get => AnimationStateAccessors.GetAttackingRequest(in _handle);
        set => AnimationStateAccessors.SetAttackingRequest(in _handle, value);
    }

    /// <summary>
    /// True if the animation controller should start a cast animation
    /// </summary>
    public bool CastingRequest
    {
        get => AnimationStateAccessors.GetCastingRequest(in _handle);
        set => AnimationStateAccessors.SetCastingRequest(in _handle, value);
    }

    /// <summary>
    /// True if the animation controller should start a recoil animation
    /// </summary>
    public bool RecoilingRequest
    {
        get => AnimationStateAccessors.GetRecoilingRequest(in _handle);
        set => AnimationStateAccessors.SetRecoilingRequest(in _handle, value);
    }

    /// <summary>
    /// True if the animation controller should start a dodge animation
    /// </summary>
    public bool DodgingRequest
    {
        get => AnimationStateAccessors.GetDodgingRequest(in _handle);
        set => AnimationStateAccessors.SetDodgingRequest(in _handle, value);
    }

    /// <summary>
    /// True if the character is staggered
    /// </summary>
    public bool AnimIsStaggered
    {
        get => AnimationStateAccessors.GetAnimIsStaggered(in _handle);
        set => AnimationStateAccessors.SetAnimIsStaggered(in _handle, value);
    }

    /// <summary>
    /// True if the character is allowed to exit a block state
    /// </summary>
    public bool CanExitBlock
    {
        get => AnimationStateAccessors.GetCanExitBlock(in _handle);
        set => AnimationStateAccessors.SetCanExitBlock(in _handle, value);
    }

    /// <summary>
    /// True if the character is allowed to exit an attack state
    /// </summary>
    public bool CanExitAttack
    {
        get => AnimationStateAccessors.GetCanExitAttack(in _handle);
        set => AnimationStateAccessors.SetCanExitAttack(in _handle, value);
    }

    /// <summary>
    /// True if the animation controller is using a full body action (attack with left and right in the class)
    /// </summary>
    public bool IsUsingFullBody
    {
        get => AnimationStateAccessors.GetIsUsingFullBody(in _handle);
        set => AnimationStateAccessors.SetIsUsingFullBody(in _handle, value);
    }

    /// <summary>
    /// True if the character is forced to exit an equip state
    /// </summary>
    public bool ForceExitEquip
    {
        get => AnimationStateAccessors.GetForceExitEquip(in _handle);
        set => AnimationStateAccessors.SetForceExitEquip(in _handle, value);
    }

    /// <summary>
    /// The class name of the spell caster animation layer
    /// </summary>
    public NativeString256 SpellCastAnimLayerClassName
    {
        get => AnimationStateAccessors.GetSpellCastAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetSpellCastAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the block animation layer
    /// </summary>
    public NativeString256 BlockAnimLayerClassName
    {
        get => AnimationStateAccessors.GetBlockAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetBlockAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the recoil animation layer
    /// </summary>
    public NativeString256 RecoilAnimLayerClassName
    {
        get => AnimationStateAccessors.GetRecoilAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetRecoilAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the stagger animation layer
    /// </summary>
    public NativeString256 StaggerAnimLayerClassName
    {
        get => AnimationStateAccessors.GetStaggerAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetStaggerAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the dodge animation layer
    /// </summary>
    public NativeString256 DodgeAnimLayerClassName
    {
        get => AnimationStateAccessors.GetDodgeAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetDodgeAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the get up animation layer
    /// </summary>
    public NativeString256 GetUpAnimLayerClassName
    {
        get => AnimationStateAccessors.GetGetUpAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetGetUpAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the in air animation layer
    /// </summary>
    public NativeString256 InAirAnimLayerClassName
    {
        get => AnimationStateAccessors.GetInAirAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetInAirAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the torch animation layer
    /// </summary>
    public NativeString256 TorchAnimLayerClassName
    {
        get => AnimationStateAccessors.GetTorchAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetTorchAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// The class name of the shield handpose animation layer
    /// </summary>
    public NativeString256 ShieldHandPoseAnimLayerClassName
    {
        get => AnimationStateAccessors.GetShieldHandPoseAnimLayerClassName(in _handle);
        set => AnimationStateAccessors.SetShieldHandPoseAnimLayerClassName(in _handle, value);
    }

    /// <summary>
    /// True if the character has a melee weapon drawn
    /// </summary>
    public bool HasMeleeWeapon
    {
        get => AnimationStateAccessors.GetHasMeleeWeapon(in _handle);
        set => AnimationStateAccessors.SetHasMeleeWeapon(in _handle, value);
    }

    /// <summary>
    /// The name of the melee montage sequence played
    /// </summary>
    public NativeString256 MeleeSequenceName
    {
        get => AnimationStateAccessors.GetMeleeSequenceName(in _handle);
        set => AnimationStateAccessors.SetMeleeSequenceName(in _handle, value);
    }

    /// <summary>
    /// The playrate of the current melee montage
    /// </summary>
    public float MeleePlayRate
    {
        get => AnimationStateAccessors.GetMeleePlayRate(in _handle);
        set => AnimationStateAccessors.SetMeleePlayRate(in _handle, value);
    }

    /// <summary>
    /// The name of the montage currently playing
    /// </summary>
    public NativeString256 MontageName
    {
        get => AnimationStateAccessors.GetMontageName(in _handle);
        set => AnimationStateAccessors.SetMontageName(in _handle, value);
    }

    /// <summary>
    /// The position of the currently playing montage
    /// </summary>
    public float MontagePosition
    {
        get => AnimationStateAccessors.GetMontagePosition(in _handle);
        set => AnimationStateAccessors.SetMontagePosition(in _handle, value);
    }

    /// <summary>
    /// The parent kind this entity belongs to
    /// </summary>
    public ParentCellKind ParentCellKind
    {
        get => ParentCellAccessors.GetKind(in _handle);
        set => ParentCellAccessors.SetKind(in _handle, value);
    }

    /// <summary>
    /// The cell X this entity belongs to
    /// </summary>
    public int ParentCellX
    {
        get => ParentCellAccessors.GetX(in _handle);
        set => ParentCellAccessors.SetX(in _handle, value);
    }

    /// <summary>
    /// The cell Y this entity belongs to
    /// </summary>
    public int ParentCellY
    {
        get => ParentCellAccessors.GetY(in _handle);
        set => ParentCellAccessors.SetY(in _handle, value);
    }

    /// <summary>
    /// The base identifier that is used to find the base Oblivion form for this entity
    /// </summary>
    public NetworkFormId BaseId
    {
        get => BaseIdMixinAccessors.GetBaseId(in _handle);
        set => BaseIdMixinAccessors.SetBaseId(in _handle, value);
    }

    /// <summary>
    /// The level of this entity
    /// </summary>
    public ushort Level
    {
        get => LevelMixinAccessors.GetLevel(in _handle);
        set => LevelMixinAccessors.SetLevel(in _handle, value);
    }

    /// <summary>
    /// The hp of this entity
    /// </summary>
    public float Hp
    {
        get => VitalsAccessors.GetHp(in _handle);
        set => VitalsAccessors.SetHp(in _handle, value);
    }

    /// <summary>
    /// Predicts a new hp value but has to wait until the server sends us an update
    /// </summary>
    public void PredictHp(float value) => VitalsAccessors.PredictHp(in _handle, value);

    /// <summary>
    /// The magicka of this entity
    /// </summary>
    public float Magicka
    {
        get => VitalsAccessors.GetMagicka(in _handle);
        set => VitalsAccessors.SetMagicka(in _handle, value);
    }

    /// <summary>
    /// The fatigue of this entity
    /// </summary>
    public float Fatigue
    {
        get => VitalsAccessors.GetFatigue(in _handle);
        set => VitalsAccessors.SetFatigue(in _handle, value);
    }

    /// <summary>
    /// The original hp of this entity
    /// </summary>
    public float HpBase
    {
        get => VitalsAccessors.GetHpBase(in _handle);
        set => VitalsAccessors.SetHpBase(in _handle, value);
    }

    /// <summary>
    /// The base magicka of this entity
    /// </summary>
    public float MagickaBase
    {
        get => VitalsAccessors.GetMagickaBase(in _handle);
        set => VitalsAccessors.SetMagickaBase(in _handle, value);
    }

    /// <summary>
    /// The base fatigue of this entity
    /// </summary>
    public float FatigueBase
    {
        get => VitalsAccessors.GetFatigueBase(in _handle);
        set => VitalsAccessors.SetFatigueBase(in _handle, value);
    }

    /// <summary>
    /// The currently applied poison on this entity
    /// </summary>
    public NetworkFormId CurrentPoison
    {
        get => EquipmentAccessors.GetCurrentPoison(in _handle);
        set => EquipmentAccessors.SetCurrentPoison(in _handle, value);
    }

    /// <summary>
    /// True if the entity has been added by the server
    /// </summary>
    public bool IsServerSeeded
    {
        get => EquipmentAccessors.GetIsServerSeeded(in _handle);
        set => EquipmentAccessors.SetIsServerSeeded(in _handle, value);
    }

    /// <summary>
    /// The sex of this entity
    /// </summary>
    public CharacterSex Sex
    {
        get => AppearanceAccessors.GetSex(in _handle);
        set => AppearanceAccessors.SetSex(in _handle, value);
    }

    /// <summary>
    /// The pak path to try to find the skeletal mesh for this character if no base id is available
    /// </summary>
    public NativeString256 RacePath
    {
        get => AppearanceAccessors.GetRacePath(in _handle);
        set => AppearanceAccessors.SetRacePath(in _handle, value);
    }

    /// <summary>
    /// The path to the eye material for this character model
    /// </summary>
    public NativeString256 EyeMaterialPath
    {
        get => AppearanceAccessors.GetEyeMaterialPath(in _handle);
        set => AppearanceAccessors.SetEyeMaterialPath(in _handle, value);
    }

    /// <summary>
    /// The path to the intermediate NIF to use for face morphs in the character datasource
    /// </summary>
    public NativeString256 FaceMorphsSourcePath
    {
        get => AppearanceAccessors.GetFaceMorphsSourcePath(in _handle);
        set => AppearanceAccessors.SetFaceMorphsSourcePath(in _handle, value);
    }

    /// <summary>
    /// The path to the face base mesh
    /// </summary>
    public NativeString256 FaceBaseMeshPath
    {
        get => AppearanceAccessors.GetFaceBaseMeshPath(in _handle);
        set => AppearanceAccessors.SetFaceBaseMeshPath(in _handle, value);
    }

    /// <summary>
    /// The path to the skin parameter definitions
    /// </summary>
    public NativeString256 SkinParameterDefinitionsPath
    {
        get => AppearanceAccessors.GetSkinParameterDefinitionsPath(in _handle);
        set => AppearanceAccessors.SetSkinParameterDefinitionsPath(in _handle, value);
    }

    /// <summary>
    /// The path to the hair chosen
    /// </summary>
    public NativeString256 HairPath
    {
        get => AppearanceAccessors.GetHairPath(in _handle);
        set => AppearanceAccessors.SetHairPath(in _handle, value);
    }

    /// <summary>
    /// The path to the eyebrows chosen
    /// </summary>
    public NativeString256 EyebrowsPath
    {
        get => AppearanceAccessors.GetEyebrowsPath(in _handle);
        set => AppearanceAccessors.SetEyebrowsPath(in _handle, value);
    }

    /// <summary>
    /// The path to the mustache chosen
    /// </summary>
    public NativeString256 MustachePath
    {
        get => AppearanceAccessors.GetMustachePath(in _handle);
        set => AppearanceAccessors.SetMustachePath(in _handle, value);
    }

    /// <summary>
    /// The path to the beard chosen
    /// </summary>
    public NativeString256 BeardPath
    {
        get => AppearanceAccessors.GetBeardPath(in _handle);
        set => AppearanceAccessors.SetBeardPath(in _handle, value);
    }

    /// <summary>
    /// The senescence level for this character
    /// </summary>
    public int SenescenceLevel
    {
        get => AppearanceAccessors.GetSenescenceLevel(in _handle);
        set => AppearanceAccessors.SetSenescenceLevel(in _handle, value);
    }

    /// <summary>
    /// The eye material index chosen in the character customiser
    /// </summary>
    public int CustomisationEyeMaterialIndex
    {
        get => AppearanceAccessors.GetCustomisationEyeMaterialIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationEyeMaterialIndex(in _handle, value);
    }

    /// <summary>
    /// The hair index chosen in the character customiser
    /// </summary>
    public int CustomisationHairIndex
    {
        get => AppearanceAccessors.GetCustomisationHairIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationHairIndex(in _handle, value);
    }

    /// <summary>
    /// The eyebrows index chosen in the character customiser
    /// </summary>
    public int CustomisationEyebrowsIndex
    {
        get => AppearanceAccessors.GetCustomisationEyebrowsIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationEyebrowsIndex(in _handle, value);
    }

    /// <summary>
    /// The mustache index chosen in the character customiser
    /// </summary>
    public int CustomisationMustacheIndex
    {
        get => AppearanceAccessors.GetCustomisationMustacheIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationMustacheIndex(in _handle, value);
    }

    /// <summary>
    /// The beard index chosen in the character customiser
    /// </summary>
    public int CustomisationBeardIndex
    {
        get => AppearanceAccessors.GetCustomisationBeardIndex(in _handle);
        set => AppearanceAccessors.SetCustomisationBeardIndex(in _handle, value);
    }

    /// <summary>
    /// The name of this member
    /// </summary>
    public NativeString256 Name
    {
        get => CharacterIdentityAccessors.GetName(in _handle);
        set => CharacterIdentityAccessors.SetName(in _handle, value);
    }

    /// <summary>
    /// The race of this member
    /// </summary>
    public FormId Race
    {
        get => CharacterIdentityAccessors.GetRace(in _handle);
        set => CharacterIdentityAccessors.SetRace(in _handle, value);
    }

    /// <summary>
    /// True if this member is female
    /// </summary>
    public bool IsFemale
    {
        get => CharacterIdentityAccessors.GetIsFemale(in _handle);
        set => CharacterIdentityAccessors.SetIsFemale(in _handle, value);
    }

    /// <summary>
    /// The class of this member
    /// </summary>
    public FormId Class
    {
        get => CharacterIdentityAccessors.GetClass(in _handle);
        set => CharacterIdentityAccessors.SetClass(in _handle, value);
    }

    /// <summary>
    /// The birthsign of this member
    /// </summary>
    public FormId Birthsign
    {
        get => CharacterIdentityAccessors.GetBirthsign(in _handle);
        set => CharacterIdentityAccessors.SetBirthsign(in _handle, value);
    }

    /// <summary>
    /// True if the player is in combat
    /// </summary>
    public bool InCombat
    {
        get => PlayerActivityAccessors.GetInCombat(in _handle);
        set => PlayerActivityAccessors.SetInCombat(in _handle, value);
    }

    /// <summary>
    /// True if the player user is in a dialogue with the local player user
    /// </summary>
    public bool InDialogue
    {
        get => PlayerActivityAccessors.GetInDialogue(in _handle);
        set => PlayerActivityAccessors.SetInDialogue(in _handle, value);
    }

    /// <summary>
    /// True if the player is detected by another player
    /// </summary>
    public bool DetectedByOtherPlayer
    {
        get => PlayerActivityAccessors.GetDetectedByOtherPlayer(in _handle);
        set => PlayerActivityAccessors.SetDetectedByOtherPlayer(in _handle, value);
    }

    /// <summary>
    /// True if the player has a quiver
    /// </summary>
    public bool HasQuiver
    {
        get => QuiverAccessors.GetHasQuiver(in _handle);
        set => QuiverAccessors.SetHasQuiver(in _handle, value);
    }

    /// <summary>
    /// The amount of arrows in the player quiver (when the player has one)
    /// </summary>
    public int ArrowCount
    {
        get => QuiverAccessors.GetArrowCount(in _handle);
        set => QuiverAccessors.SetArrowCount(in _handle, value);
    }

    public NativeList<SequencedSample>.ReadOnly GetAnimActionSamples() => AnimationStateAccessors.GetAnimActionSamples(in _handle);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void SetAnimActionSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, value);
    public SequencedSample GetAnimActionSamples(int index) => AnimationStateAccessors.GetAnimActionSamples(in _handle, index);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void SetAnimActionSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, index, value);
    public bool ContainsAnimActionSamples(in SequencedSample value) => AnimationStateAccessors.ContainsAnimActionSamples(in _handle, value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void AddAnimActionSamples(in SequencedSample value) => AnimationStateAccessors.AddAnimActionSamples(in _handle, value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void InsertAnimActionSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertAnimActionSamples(in _handle, index, value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public SequencedSample RemoveAtAnimActionSamples(int index) => AnimationStateAccessors.RemoveAtAnimActionSamples(in _handle, index);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void ClearAnimActionSamples() => AnimationStateAccessors.ClearAnimActionSamples(in _handle);

    public NativeList<NativeString256>.ReadOnly GetGameplayTags() => AnimationStateAccessors.GetGameplayTags(in _handle);
    [Changes("AnimationState.Field.GameplayTags")]
    public void SetGameplayTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetGameplayTags(in _handle, value);
    public NativeString256 GetGameplayTags(int index) => AnimationStateAccessors.GetGameplayTags(in _handle, index);
    [Changes("AnimationState.Field.GameplayTags")]
    public void SetGameplayTags(int index, in NativeString256 value) => AnimationStateAccessors.SetGameplayTags(in _handle, index, value);
    public bool ContainsGameplayTags(in NativeString256 value) => AnimationStateAccessors.ContainsGameplayTags(in _handle, value);
    [Changes("AnimationState.Field.GameplayTags")]
    public void AddGameplayTags(in NativeString256 value) => AnimationStateAccessors.AddGameplayTags(in _handle, value);
    [Changes("AnimationState.Field.GameplayTags")]
    public void InsertGameplayTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertGameplayTags(in _handle, index, value);
    [Changes("AnimationState.Field.GameplayTags")]
    public NativeString256 RemoveAtGameplayTags(int index) => AnimationStateAccessors.RemoveAtGameplayTags(in _handle, index);
    [Changes("AnimationState.Field.GameplayTags")]
    public void ClearGameplayTags() => AnimationStateAccessors.ClearGameplayTags(in _handle);

    public NativeList<NativeString256>.ReadOnly GetAnimTags() => AnimationStateAccessors.GetAnimTags(in _handle);
    [Changes("AnimationState.Field.AnimTags")]
    public void SetAnimTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAnimTags(in _handle, value);
    public NativeString256 GetAnimTags(int index) => AnimationStateAccessors.GetAnimTags(in _handle, index);
    [Changes("AnimationState.Field.AnimTags")]
    public void SetAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.SetAnimTags(in _handle, index, value);
    public bool ContainsAnimTags(in NativeString256 value) => AnimationStateAccessors.ContainsAnimTags(in _handle, value);
    [Changes("AnimationState.Field.AnimTags")]
    public void AddAnimTags(in NativeString256 value) => AnimationStateAccessors.AddAnimTags(in _handle, value);
    [Changes("AnimationState.Field.AnimTags")]
    public void InsertAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertAnimTags(in _handle, index, value);
    [Changes("AnimationState.Field.AnimTags")]
    public NativeString256 RemoveAtAnimTags(int index) => AnimationStateAccessors.RemoveAtAnimTags(in _handle, index);
    [Changes("AnimationState.Field.AnimTags")]
    public void ClearAnimTags() => AnimationStateAccessors.ClearAnimTags(in _handle);

    public NativeList<NativeString256>.ReadOnly GetLastAnimTags() => AnimationStateAccessors.GetLastAnimTags(in _handle);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void SetLastAnimTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetLastAnimTags(in _handle, value);
    public NativeString256 GetLastAnimTags(int index) => AnimationStateAccessors.GetLastAnimTags(in _handle, index);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void SetLastAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.SetLastAnimTags(in _handle, index, value);
    public bool ContainsLastAnimTags(in NativeString256 value) => AnimationStateAccessors.ContainsLastAnimTags(in _handle, value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void AddLastAnimTags(in NativeString256 value) => AnimationStateAccessors.AddLastAnimTags(in _handle, value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void InsertLastAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertLastAnimTags(in _handle, index, value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public NativeString256 RemoveAtLastAnimTags(int index) => AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void ClearLastAnimTags() => AnimationStateAccessors.ClearLastAnimTags(in _handle);

    public NativeList<NativeString256>.ReadOnly GetAttackingTags() => AnimationStateAccessors.GetAttackingTags(in _handle);
    [Changes("AnimationState.Field.AttackingTags")]
    public void SetAttackingTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAttackingTags(in _handle, value);
    public NativeString256 GetAttackingTags(int index) => AnimationStateAccessors.GetAttackingTags(in _handle, index);
    [Changes("AnimationState.Field.AttackingTags")]
    public void SetAttackingTags(int index, in NativeString256 value) => AnimationStateAccessors.SetAttackingTags(in _handle, index, value);
    public bool ContainsAttackingTags(in NativeString256 value) => AnimationStateAccessors.ContainsAttackingTags(in _handle, value);
    [Changes("AnimationState.Field.AttackingTags")]
    public void AddAttackingTags(in NativeString256 value) => AnimationStateAccessors.AddAttackingTags(in _handle, value);
    [Changes("AnimationState.Field.AttackingTags")]
    public void InsertAttackingTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertAttackingTags(in _handle, index, value);
    [Changes("AnimationState.Field.AttackingTags")]
    public NativeString256 RemoveAtAttackingTags(int index) => AnimationStateAccessors.RemoveAtAttackingTags(in _handle, index);
    [Changes("AnimationState.Field.AttackingTags")]
    public void ClearAttackingTags() => AnimationStateAccessors.ClearAttackingTags(in _handle);

    public NativeList<NativeString256>.ReadOnly GetBlockingTags() => AnimationStateAccessors.GetBlockingTags(in _handle);
    [Changes("AnimationState.Field.BlockingTags")]
    public void SetBlockingTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetBlockingTags(in _handle, value);
    public NativeString256 GetBlockingTags(int index) => AnimationStateAccessors.GetBlockingTags(in _handle, index);
    [Changes("AnimationState.Field.BlockingTags")]
    public void SetBlockingTags(int index, in NativeString256 value) => AnimationStateAccessors.SetBlockingTags(in _handle, index, value);
    public bool ContainsBlockingTags(in NativeString256 value) => AnimationStateAccessors.ContainsBlockingTags(in _handle, value);
    [Changes("AnimationState.Field.BlockingTags")]
    public void AddBlockingTags(in NativeString256 value) => AnimationStateAccessors.AddBlockingTags(in _handle, value);
    [Changes("AnimationState.Field.BlockingTags")]
    public void InsertBlockingTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertBlockingTags(in _handle, index, value);
    [Changes("AnimationState.Field.BlockingTags")]
    public NativeString256 RemoveAtBlockingTags(int index) => AnimationStateAccessors.RemoveAtBlockingTags(in _handle, index);
    [Changes("AnimationState.Field.BlockingTags")]
    public void ClearBlockingTags() => AnimationStateAccessors.ClearBlockingTags(in _handle);

    public NativeList<NativeString256>.ReadOnly GetEquipUnequipTags() => AnimationStateAccessors.GetEquipUnequipTags(in _handle);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void SetEquipUnequipTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, value);
    public NativeString256 GetEquipUnequipTags(int index) => AnimationStateAccessors.GetEquipUnequipTags(in _handle, index);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void SetEquipUnequipTags(int index, in NativeString256 value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, index, value);
    public bool ContainsEquipUnequipTags(in NativeString256 value) => AnimationStateAccessors.ContainsEquipUnequipTags(in _handle, value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void AddEquipUnequipTags(in NativeString256 value) => AnimationStateAccessors.AddEquipUnequipTags(in _handle, value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void InsertEquipUnequipTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertEquipUnequipTags(in _handle, index, value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public NativeString256 RemoveAtEquipUnequipTags(int index) => AnimationStateAccessors.RemoveAtEquipUnequipTags(in _handle, index);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void ClearEquipUnequipTags() => AnimationStateAccessors.ClearEquipUnequipTags(in _handle);

    public NativeList<SequencedSample>.ReadOnly GetCastingRequestSamples() => AnimationStateAccessors.GetCastingRequestSamples(in _handle);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void SetCastingRequestSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, value);
    public SequencedSample GetCastingRequestSamples(int index) => AnimationStateAccessors.GetCastingRequestSamples(in _handle, index);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void SetCastingRequestSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, index, value);
    public bool ContainsCastingRequestSamples(in SequencedSample value) => AnimationStateAccessors.ContainsCastingRequestSamples(in _handle, value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void AddCastingRequestSamples(in SequencedSample value) => AnimationStateAccessors.AddCastingRequestSamples(in _handle, value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void InsertCastingRequestSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertCastingRequestSamples(in _handle, index, value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public SequencedSample RemoveAtCastingRequestSamples(int index) => AnimationStateAccessors.RemoveAtCastingRequestSamples(in _handle, index);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void ClearCastingRequestSamples() => AnimationStateAccessors.ClearCastingRequestSamples(in _handle);

    public NativeList<SequencedSample>.ReadOnly GetMeleeMontageSamples() => AnimationStateAccessors.GetMeleeMontageSamples(in _handle);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void SetMeleeMontageSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, value);
    public SequencedSample GetMeleeMontageSamples(int index) => AnimationStateAccessors.GetMeleeMontageSamples(in _handle, index);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void SetMeleeMontageSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, index, value);
    public bool ContainsMeleeMontageSamples(in SequencedSample value) => AnimationStateAccessors.ContainsMeleeMontageSamples(in _handle, value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void AddMeleeMontageSamples(in SequencedSample value) => AnimationStateAccessors.AddMeleeMontageSamples(in _handle, value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void InsertMeleeMontageSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertMeleeMontageSamples(in _handle, index, value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public SequencedSample RemoveAtMeleeMontageSamples(int index) => AnimationStateAccessors.RemoveAtMeleeMontageSamples(in _handle, index);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void ClearMeleeMontageSamples() => AnimationStateAccessors.ClearMeleeMontageSamples(in _handle);

    public int AnimActionSamplesCount => AnimationStateAccessors.AnimActionSamplesCount(in _handle);
    public int GameplayTagsCount => AnimationStateAccessors.GameplayTagsCount(in _handle);
    public int AnimTagsCount => AnimationStateAccessors.AnimTagsCount(in _handle);
    public int LastAnimTagsCount => AnimationStateAccessors.LastAnimTagsCount(in _handle);
    public int AttackingTagsCount => AnimationStateAccessors.AttackingTagsCount(in _handle);
    public int BlockingTagsCount => AnimationStateAccessors.BlockingTagsCount(in _handle);
    public int EquipUnequipTagsCount => AnimationStateAccessors.EquipUnequipTagsCount(in _handle);
    public int CastingRequestSamplesCount => AnimationStateAccessors.CastingRequestSamplesCount(in _handle);
    public int MeleeMontageSamplesCount => AnimationStateAccessors.MeleeMontageSamplesCount(in _handle);
    public bool IsDead => VitalsAccessors.Computed.IsDead(_handle);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    public NativeList<InventoryEntry>.ReadOnly GetItems() => EquipmentAccessors.GetItems(in _handle);
    [Changes("Equipment.Field.Items")]
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    public void SetItems(in NativeList<InventoryEntry> value) => EquipmentAccessors.SetItems(in _handle, value);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    public InventoryEntry GetItems(int index) => EquipmentAccessors.GetItems(in _handle, index);
    [Changes("Equipment.Field.Items")]
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    public void SetItems(int index, in InventoryEntry value) => EquipmentAccessors.SetItems(in _handle, index, value);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    public bool ContainsItems(in InventoryEntry value) => EquipmentAccessors.ContainsItems(in _handle, value);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public void AddItems(in InventoryEntry value) => EquipmentAccessors.AddItems(in _handle, value);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public void InsertItems(int index, in InventoryEntry value) => EquipmentAccessors.InsertItems(in _handle, index, value);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public InventoryEntry RemoveAtItems(int index) => EquipmentAccessors.RemoveAtItems(in _handle, index);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public void ClearItems() => EquipmentAccessors.ClearItems(in _handle);
    /// <summary>
    /// Items that we are aware of for the entity
    /// </summary>
    public int ItemsCount => EquipmentAccessors.ItemsCount(in _handle);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetFaceMorph() => AppearanceAccessors.GetFaceMorph(in _handle);
    [Changes("Appearance.Field.FaceMorph")]
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    public void SetFaceMorph(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetFaceMorph(in _handle, value);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    public float GetFaceMorph(in NativeString256 key) => AppearanceAccessors.GetFaceMorph(in _handle, key);
    [Changes("Appearance.Field.FaceMorph")]
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    public void SetFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.SetFaceMorph(in _handle, key, value);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    public bool ContainsFaceMorphKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMorphKey(in _handle, key);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    public bool ContainsFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.ContainsFaceMorph(in _handle, key, value);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    public bool TryGetFaceMorphValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetFaceMorphValue(in _handle, key, out value);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    [Changes("Appearance.Field.FaceMorph")]
    public bool AddFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.AddFaceMorph(in _handle, key, value);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    [Changes("Appearance.Field.FaceMorph")]
    public void ClearFaceMorph() => AppearanceAccessors.ClearFaceMorph(in _handle);
    /// <summary>
    /// The face morph parameters for this character: affecting the face skeletal mesh
    /// </summary>
    [Changes("Appearance.Field.FaceMorph")]
    public bool RemoveFaceMorph(in NativeString256 key) => AppearanceAccessors.RemoveFaceMorph(in _handle, key);
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetSkinParam() => AppearanceAccessors.GetSkinParam(in _handle);
    [Changes("Appearance.Field.SkinParam")]
    public void SetSkinParam(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetSkinParam(in _handle, value);
    public float GetSkinParam(in NativeString256 key) => AppearanceAccessors.GetSkinParam(in _handle, key);
    [Changes("Appearance.Field.SkinParam")]
    public void SetSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.SetSkinParam(in _handle, key, value);
    public bool ContainsSkinParamKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinParamKey(in _handle, key);
    public bool ContainsSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.ContainsSkinParam(in _handle, key, value);
    public bool TryGetSkinParamValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetSkinParamValue(in _handle, key, out value);
    [Changes("Appearance.Field.SkinParam")]
    public bool AddSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.AddSkinParam(in _handle, key, value);
    [Changes("Appearance.Field.SkinParam")]
    public void ClearSkinParam() => AppearanceAccessors.ClearSkinParam(in _handle);
    [Changes("Appearance.Field.SkinParam")]
    public bool RemoveSkinParam(in NativeString256 key) => AppearanceAccessors.RemoveSkinParam(in _handle, key);
    public NativeDictionary<NativeString256, Vector4, NativeStringHash256>.ReadOnly GetSkinColor() => AppearanceAccessors.GetSkinColor(in _handle);
    [Changes("Appearance.Field.SkinColor")]
    public void SetSkinColor(in NativeDictionary<NativeString256, Vector4, NativeStringHash256> value) => AppearanceAccessors.SetSkinColor(in _handle, value);
    public Vector4 GetSkinColor(in NativeString256 key) => AppearanceAccessors.GetSkinColor(in _handle, key);
    [Changes("Appearance.Field.SkinColor")]
    public void SetSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.SetSkinColor(in _handle, key, value);
    public bool ContainsSkinColorKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinColorKey(in _handle, key);
    public bool ContainsSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.ContainsSkinColor(in _handle, key, value);
    public bool TryGetSkinColorValue(in NativeString256 key, out Vector4 value) => AppearanceAccessors.TryGetSkinColorValue(in _handle, key, out value);
    [Changes("Appearance.Field.SkinColor")]
    public bool AddSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.AddSkinColor(in _handle, key, value);
    [Changes("Appearance.Field.SkinColor")]
    public void ClearSkinColor() => AppearanceAccessors.ClearSkinColor(in _handle);
    [Changes("Appearance.Field.SkinColor")]
    public bool RemoveSkinColor(in NativeString256 key) => AppearanceAccessors.RemoveSkinColor(in _handle, key);
    public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetBoneScaling() => AppearanceAccessors.GetBoneScaling(in _handle);
    [Changes("Appearance.Field.BoneScaling")]
    public void SetBoneScaling(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetBoneScaling(in _handle, value);
    public float GetBoneScaling(in NativeString256 key) => AppearanceAccessors.GetBoneScaling(in _handle, key);
    [Changes("Appearance.Field.BoneScaling")]
    public void SetBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.SetBoneScaling(in _handle, key, value);
    public bool ContainsBoneScalingKey(in NativeString256 key) => AppearanceAccessors.ContainsBoneScalingKey(in _handle, key);
    public bool ContainsBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.ContainsBoneScaling(in _handle, key, value);
    public bool TryGetBoneScalingValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetBoneScalingValue(in _handle, key, out value);
    [Changes("Appearance.Field.BoneScaling")]
    public bool AddBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.AddBoneScaling(in _handle, key, value);
    [Changes("Appearance.Field.BoneScaling")]
    public void ClearBoneScaling() => AppearanceAccessors.ClearBoneScaling(in _handle);
    [Changes("Appearance.Field.BoneScaling")]
    public bool RemoveBoneScaling(in NativeString256 key) => AppearanceAccessors.RemoveBoneScaling(in _handle, key);
    public NativeDictionary<NativeString256, NativeString256, NativeStringHash256>.ReadOnly GetFaceMatOverride() => AppearanceAccessors.GetFaceMatOverride(in _handle);
    [Changes("Appearance.Field.FaceMatOverride")]
    public void SetFaceMatOverride(in NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value) => AppearanceAccessors.SetFaceMatOverride(in _handle, value);
    public NativeString256 GetFaceMatOverride(in NativeString256 key) => AppearanceAccessors.GetFaceMatOverride(in _handle, key);
    [Changes("Appearance.Field.FaceMatOverride")]
    public void SetFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.SetFaceMatOverride(in _handle, key, value);
    public bool ContainsFaceMatOverrideKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMatOverrideKey(in _handle, key);
    public bool ContainsFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.ContainsFaceMatOverride(in _handle, key, value);
    public bool TryGetFaceMatOverrideValue(in NativeString256 key, out NativeString256 value) => AppearanceAccessors.TryGetFaceMatOverrideValue(in _handle, key, out value);
    [Changes("Appearance.Field.FaceMatOverride")]
    public bool AddFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.AddFaceMatOverride(in _handle, key, value);
    [Changes("Appearance.Field.FaceMatOverride")]
    public void ClearFaceMatOverride() => AppearanceAccessors.ClearFaceMatOverride(in _handle);
    [Changes("Appearance.Field.FaceMatOverride")]
    public bool RemoveFaceMatOverride(in NativeString256 key) => AppearanceAccessors.RemoveFaceMatOverride(in _handle, key);
    public int FaceMorphCount => AppearanceAccessors.FaceMorphCount(in _handle);
    public int SkinParamCount => AppearanceAccessors.SkinParamCount(in _handle);
    public int SkinColorCount => AppearanceAccessors.SkinColorCount(in _handle);
    public int BoneScalingCount => AppearanceAccessors.BoneScalingCount(in _handle);
    public int FaceMatOverrideCount => AppearanceAccessors.FaceMatOverrideCount(in _handle);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public NativeDictionary<byte, float, ByteHash>.ReadOnly GetEffectAttribute() => EffectsAttributesAccessors.GetAttribute(in _handle);
    [Changes("EffectsAttributes.Field.Attribute")]
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public void SetEffectAttribute(in NativeDictionary<byte, float, ByteHash> value) => EffectsAttributesAccessors.SetAttribute(in _handle, value);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public float GetEffectAttribute(in byte key) => EffectsAttributesAccessors.GetAttribute(in _handle, key);
    [Changes("EffectsAttributes.Field.Attribute")]
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public void SetEffectAttribute(in byte key, in float value) => EffectsAttributesAccessors.SetAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public bool ContainsEffectAttributeKey(in byte key) => EffectsAttributesAccessors.ContainsAttributeKey(in _handle, key);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public bool ContainsEffectAttribute(in byte key, in float value) => EffectsAttributesAccessors.ContainsAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public bool TryGetEffectAttributeValue(in byte key, out float value) => EffectsAttributesAccessors.TryGetAttributeValue(in _handle, key, out value);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    [Changes("EffectsAttributes.Field.Attribute")]
    public bool AddEffectAttribute(in byte key, in float value) => EffectsAttributesAccessors.AddAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    [Changes("EffectsAttributes.Field.Attribute")]
    public void ClearEffectAttribute() => EffectsAttributesAccessors.ClearAttribute(in _handle);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    [Changes("EffectsAttributes.Field.Attribute")]
    public bool RemoveEffectAttribute(in byte key) => EffectsAttributesAccessors.RemoveAttribute(in _handle, key);
    /// <summary>
    /// Current value of the effect's attributes
    /// </summary>
    public int EffectAttributeCount => EffectsAttributesAccessors.AttributeCount(in _handle);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public NativeDictionary<byte, float, ByteHash>.ReadOnly GetSkillAttribute() => SkillAttributesAccessors.GetAttribute(in _handle);
    [Changes("SkillAttributes.Field.Attribute")]
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public void SetSkillAttribute(in NativeDictionary<byte, float, ByteHash> value) => SkillAttributesAccessors.SetAttribute(in _handle, value);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public float GetSkillAttribute(in byte key) => SkillAttributesAccessors.GetAttribute(in _handle, key);
    [Changes("SkillAttributes.Field.Attribute")]
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public void SetSkillAttribute(in byte key, in float value) => SkillAttributesAccessors.SetAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public bool ContainsSkillAttributeKey(in byte key) => SkillAttributesAccessors.ContainsAttributeKey(in _handle, key);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public bool ContainsSkillAttribute(in byte key, in float value) => SkillAttributesAccessors.ContainsAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public bool TryGetSkillAttributeValue(in byte key, out float value) => SkillAttributesAccessors.TryGetAttributeValue(in _handle, key, out value);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    [Changes("SkillAttributes.Field.Attribute")]
    public bool AddSkillAttribute(in byte key, in float value) => SkillAttributesAccessors.AddAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    [Changes("SkillAttributes.Field.Attribute")]
    public void ClearSkillAttribute() => SkillAttributesAccessors.ClearAttribute(in _handle);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    [Changes("SkillAttributes.Field.Attribute")]
    public bool RemoveSkillAttribute(in byte key) => SkillAttributesAccessors.RemoveAttribute(in _handle, key);
    /// <summary>
    /// Current value of the skill's attributes
    /// </summary>
    public int SkillAttributeCount => SkillAttributesAccessors.AttributeCount(in _handle);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public NativeDictionary<byte, float, ByteHash>.ReadOnly GetSocialAttribute() => SocialAttributesAccessors.GetAttribute(in _handle);
    [Changes("SocialAttributes.Field.Attribute")]
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public void SetSocialAttribute(in NativeDictionary<byte, float, ByteHash> value) => SocialAttributesAccessors.SetAttribute(in _handle, value);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public float GetSocialAttribute(in byte key) => SocialAttributesAccessors.GetAttribute(in _handle, key);
    [Changes("SocialAttributes.Field.Attribute")]
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public void SetSocialAttribute(in byte key, in float value) => SocialAttributesAccessors.SetAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public bool ContainsSocialAttributeKey(in byte key) => SocialAttributesAccessors.ContainsAttributeKey(in _handle, key);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public bool ContainsSocialAttribute(in byte key, in float value) => SocialAttributesAccessors.ContainsAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public bool TryGetSocialAttributeValue(in byte key, out float value) => SocialAttributesAccessors.TryGetAttributeValue(in _handle, key, out value);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    [Changes("SocialAttributes.Field.Attribute")]
    public bool AddSocialAttribute(in byte key, in float value) => SocialAttributesAccessors.AddAttribute(in _handle, key, value);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    [Changes("SocialAttributes.Field.Attribute")]
    public void ClearSocialAttribute() => SocialAttributesAccessors.ClearAttribute(in _handle);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    [Changes("SocialAttributes.Field.Attribute")]
    public bool RemoveSocialAttribute(in byte key) => SocialAttributesAccessors.RemoveAttribute(in _handle, key);
    /// <summary>
    /// Current value of this social's attributes
    /// </summary>
    public int SocialAttributeCount => SocialAttributesAccessors.AttributeCount(in _handle);
    public static implicit operator Archetypes.Character(MainCharacter value) => new(value._handle);
    public static explicit operator MainCharacter(Archetypes.Character value)
    {
        EntityHandle handle = EntityHandle.Of<Archetypes.Character>(ref value);
        if (!handle.Is<MainCharacter>())
            throw new InvalidCastException($"{handle} is not a MainCharacter.");
        return new MainCharacter(handle);
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(MainCharacterAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(MainCharacterAccessors.Components, handler);
}
#pragma warning restore
