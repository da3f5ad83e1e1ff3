/*
 * Gives game code a typed view of one NPC entity. The view is a readonly struct that holds only an
 * EntityHandle, and it turns each property read, property write and list operation into a call on
 * the matching static accessor class, passing that handle. The attributes on the type declare the
 * archetype, its two ownership-transfer tags and its fifteen included components. Members are
 * grouped by the accessor class of the component they reach. No data lives in the struct itself,
 * so copies that hold the same handle reach the same entity data through the accessors. The
 * interface members expose the handle and the component set used for queries, and the two static
 * Observe methods register create and delete handlers against that same set.
 */
using System.ComponentModel;
using System.Numerics;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.Api.Multiplayer.ECS.Tags;

using Ixdetro.Native.Container;

namespace OblivionMp.Sdk.Common.Archetypes;

/// <summary>
/// Declared as an archetype with the two AllowOwnershipTransfer tags and fifteen Include entries.
/// The second Include argument matches the prefix on member names. That is why the ParentCell
/// fields appear as ParentCellKind, ParentCellX and ParentCellY while the accessors are plain
/// GetKind, GetX and GetY. Components included with an empty string keep their field names
/// unchanged, which gives generic names such as Cell and Result below.
/// </summary>
[Archetype]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
[Include(typeof(Transform), "")]
[Include(typeof(AnimationMovement), "")]
[Include(typeof(AnimationState), "")]
[Include(typeof(ParentCell), "ParentCell")]
[Include(typeof(CellHandoffTarget), "")]
[Include(typeof(CombatTarget), "")]
[Include(typeof(DoorFollow), "")]
[Include(typeof(RefIdMixin), "")]
[Include(typeof(BaseIdMixin), "")]
[Include(typeof(Equipment), "")]
[Include(typeof(Vitals), "")]
[Include(typeof(LevelMixin), "")]
[Include(typeof(SpawnOrigin), "")]
[Include(typeof(AiIntent), "")]
[Include(typeof(AiState), "")]
public readonly struct Npc : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only field, and so the whole state of an Npc. It is readonly, so only the constructor or
    /// the IArchetypeQueryable init accessor can set it. A default Npc carries a default handle,
    /// and that handle is handed to the accessors unchanged.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Hidden from IntelliSense by EditorBrowsable(Never) but still public and callable. It stores
    /// the handle without checking that the entity actually has the Npc components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Npc(EntityHandle handle) => _handle = handle;

    /// <summary>
    /// Explicit interface implementation, so it is reachable only through an IArchetypeQueryable
    /// reference. The init accessor lets an object initializer on a new Npc set the handle, and C#
    /// permits init to assign the readonly field.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    /// <summary>
    /// IEntityShape exposes the same handle read-only, so both interfaces report one value.
    /// </summary>
    EntityHandle IEntityShape.Handle => _handle;
    /// <summary>
    /// Returns NpcAccessors.Components, the same set that ObserveCreated and ObserveDeleted pass to
    /// their registries, so queries and lifecycle handlers use one component set.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => NpcAccessors.Components;

    /// <summary>
    /// Returns a copy of the struct. The copy holds the same handle, so reads and writes through it
    /// reach the same entity as the original.
    /// </summary>
    public Npc Keep() => this;
    /// <summary>
    /// Each get or set is its own accessor call with the handle. A compound statement such as
    /// Position += delta compiles to a get followed by a set, which is two calls.
    /// </summary>
    public Vector3 Position { get => TransformAccessors.GetPosition(_handle); set => TransformAccessors.SetPosition(_handle, value); }
    /// <summary>
    /// This Rotation is the single float from Transform. It is distinct from ActorRotation and
    /// ControlRotation below, which come from AnimationMovement.
    /// </summary>
    public float Rotation { get => TransformAccessors.GetRotation(_handle); set => TransformAccessors.SetRotation(_handle, value); }

    /// <summary>
    /// From here to SneakingLocomotionSpeed every member reads and writes through
    /// AnimationMovementAccessors. All of them are hidden from IntelliSense with
    /// EditorBrowsable(Never), unlike Position and Rotation, yet they remain public.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ActorRotation { get => AnimationMovementAccessors.GetActorRotation(_handle); set => AnimationMovementAccessors.SetActorRotation(_handle, value); }

    /// <summary>
    /// ControlRotation is stored apart from ActorRotation; the two floats can differ, and no setter
    /// here copies one into the other.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ControlRotation { get => AnimationMovementAccessors.GetControlRotation(_handle); set => AnimationMovementAccessors.SetControlRotation(_handle, value); }

    /// <summary>
    /// DirectionalAxis and DirectionalAxisLength are separate stored fields. Setting the axis does
    /// not update the length here, because each setter forwards only its own value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector2 DirectionalAxis { get => AnimationMovementAccessors.GetDirectionalAxis(_handle); set => AnimationMovementAccessors.SetDirectionalAxis(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float DirectionalAxisLength { get => AnimationMovementAccessors.GetDirectionalAxisLength(_handle); set => AnimationMovementAccessors.SetDirectionalAxisLength(_handle, value); }

    /// <summary>
    /// ControlInputVector and LastControlInputVector are two independent fields, and nothing in
    /// this struct copies one into the other.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 ControlInputVector { get => AnimationMovementAccessors.GetControlInputVector(_handle); set => AnimationMovementAccessors.SetControlInputVector(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 LastControlInputVector { get => AnimationMovementAccessors.GetLastControlInputVector(_handle); set => AnimationMovementAccessors.SetLastControlInputVector(_handle, value); }

    /// <summary>
    /// TurnInPlaceAngleThreshold is a plain float with no range enforced in this struct.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float TurnInPlaceAngleThreshold { get => AnimationMovementAccessors.GetTurnInPlaceAngleThreshold(_handle); set => AnimationMovementAccessors.SetTurnInPlaceAngleThreshold(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ActorForwardPoseOffset { get => AnimationMovementAccessors.GetActorForwardPoseOffset(_handle); set => AnimationMovementAccessors.SetActorForwardPoseOffset(_handle, value); }

    /// <summary>
    /// LookAtPoint is a Vector3 point, not one of the float angles used by the rotation members
    /// above.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 LookAtPoint { get => AnimationMovementAccessors.GetLookAtPoint(_handle); set => AnimationMovementAccessors.SetLookAtPoint(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float YawRotationDelta { get => AnimationMovementAccessors.GetYawRotationDelta(_handle); set => AnimationMovementAccessors.SetYawRotationDelta(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float RotationRate { get => AnimationMovementAccessors.GetRotationRate(_handle); set => AnimationMovementAccessors.SetRotationRate(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float AnalogInputModifier { get => AnimationMovementAccessors.GetAnalogInputModifier(_handle); set => AnimationMovementAccessors.SetAnalogInputModifier(_handle, value); }

    /// <summary>
    /// Velocity and Acceleration are stored separately, and neither setter derives one from the
    /// other. HorizontalSpeed and VerticalSpeed below have setters of their own, so they are
    /// written fields rather than values computed here from Velocity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 Velocity { get => AnimationMovementAccessors.GetVelocity(_handle); set => AnimationMovementAccessors.SetVelocity(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 Acceleration { get => AnimationMovementAccessors.GetAcceleration(_handle); set => AnimationMovementAccessors.SetAcceleration(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CurrentOrientationAngle { get => AnimationMovementAccessors.GetCurrentOrientationAngle(_handle); set => AnimationMovementAccessors.SetCurrentOrientationAngle(_handle, value); }

    /// <summary>
    /// StartPoseAlpha and LeanPoseAlpha are stored floats, and nothing here limits them to a range.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StartPoseAlpha { get => AnimationMovementAccessors.GetStartPoseAlpha(_handle); set => AnimationMovementAccessors.SetStartPoseAlpha(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanPoseAlpha { get => AnimationMovementAccessors.GetLeanPoseAlpha(_handle); set => AnimationMovementAccessors.SetLeanPoseAlpha(_handle, value); }

    /// <summary>
    /// LeanVertical and LeanHorizontal form one pair and CombatLeanVertical and
    /// CombatLeanHorizontal another. Writing one pair leaves the other unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanVertical { get => AnimationMovementAccessors.GetLeanVertical(_handle); set => AnimationMovementAccessors.SetLeanVertical(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanHorizontal { get => AnimationMovementAccessors.GetLeanHorizontal(_handle); set => AnimationMovementAccessors.SetLeanHorizontal(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float UpperBodyAngle { get => AnimationMovementAccessors.GetUpperBodyAngle(_handle); set => AnimationMovementAccessors.SetUpperBodyAngle(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float HorizontalSpeed { get => AnimationMovementAccessors.GetHorizontalSpeed(_handle); set => AnimationMovementAccessors.SetHorizontalSpeed(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float VerticalSpeed { get => AnimationMovementAccessors.GetVerticalSpeed(_handle); set => AnimationMovementAccessors.SetVerticalSpeed(_handle, value); }

    /// <summary>
    /// StrideScale, ClampedAxis and the two MinMax angles are independent floats. ClampedAxis is
    /// not computed here from DirectionalAxis.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StrideScale { get => AnimationMovementAccessors.GetStrideScale(_handle); set => AnimationMovementAccessors.SetStrideScale(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ClampedAxis { get => AnimationMovementAccessors.GetClampedAxis(_handle); set => AnimationMovementAccessors.SetClampedAxis(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float MinMaxForwardAngle { get => AnimationMovementAccessors.GetMinMaxForwardAngle(_handle); set => AnimationMovementAccessors.SetMinMaxForwardAngle(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float MinMaxBackwardAngle { get => AnimationMovementAccessors.GetMinMaxBackwardAngle(_handle); set => AnimationMovementAccessors.SetMinMaxBackwardAngle(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CombatLeanVertical { get => AnimationMovementAccessors.GetCombatLeanVertical(_handle); set => AnimationMovementAccessors.SetCombatLeanVertical(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CombatLeanHorizontal { get => AnimationMovementAccessors.GetCombatLeanHorizontal(_handle); set => AnimationMovementAccessors.SetCombatLeanHorizontal(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Vector3 StrideDirection { get => AnimationMovementAccessors.GetStrideDirection(_handle); set => AnimationMovementAccessors.SetStrideDirection(_handle, value); }

    /// <summary>
    /// Standing and sneaking locomotion each keep a play rate and a speed, as four separate floats.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StandingLocomotionPlayRate { get => AnimationMovementAccessors.GetStandingLocomotionPlayRate(_handle); set => AnimationMovementAccessors.SetStandingLocomotionPlayRate(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StandingLocomotionSpeed { get => AnimationMovementAccessors.GetStandingLocomotionSpeed(_handle); set => AnimationMovementAccessors.SetStandingLocomotionSpeed(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float SneakingLocomotionPlayRate { get => AnimationMovementAccessors.GetSneakingLocomotionPlayRate(_handle); set => AnimationMovementAccessors.SetSneakingLocomotionPlayRate(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public float SneakingLocomotionSpeed { get => AnimationMovementAccessors.GetSneakingLocomotionSpeed(_handle); set => AnimationMovementAccessors.SetSneakingLocomotionSpeed(_handle, value); }
    /// <summary>
    /// From InCombatStance to MontagePosition the scalar members forward to
    /// AnimationStateAccessors. Unlike the movement block, they stay visible in IntelliSense.
    /// </summary>
    public bool InCombatStance { get => AnimationStateAccessors.GetInCombatStance(_handle); set => AnimationStateAccessors.SetInCombatStance(_handle, value); }

    /// <summary>
    /// Stored as a byte, so only 0 to 255 fits. Assigning an int needs an explicit cast, and in an
    /// unchecked context that cast wraps; for example, 256 becomes 0 and 300 becomes 44.
    /// </summary>
    public byte CurrentAnimAction { get => AnimationStateAccessors.GetCurrentAnimAction(_handle); set => AnimationStateAccessors.SetCurrentAnimAction(_handle, value); }

    /// <summary>
    /// ComboHitIndex is an int with no range check in this struct, so negative values pass through
    /// to the accessor.
    /// </summary>
    public int ComboHitIndex { get => AnimationStateAccessors.GetComboHitIndex(_handle); set => AnimationStateAccessors.SetComboHitIndex(_handle, value); }

    /// <summary>
    /// WeaponDrawn and CompWeaponDrawn are two separate flags; setting one does not set the other.
    /// </summary>
    public bool WeaponDrawn { get => AnimationStateAccessors.GetWeaponDrawn(_handle); set => AnimationStateAccessors.SetWeaponDrawn(_handle, value); }

    public bool CompWeaponDrawn { get => AnimationStateAccessors.GetCompWeaponDrawn(_handle); set => AnimationStateAccessors.SetCompWeaponDrawn(_handle, value); }

    /// <summary>
    /// The property shares its name with its type, which C# allows. Where a type is expected, the
    /// name resolves to the type.
    /// </summary>
    public CharacterStateFlags CharacterStateFlags { get => AnimationStateAccessors.GetCharacterStateFlags(_handle); set => AnimationStateAccessors.SetCharacterStateFlags(_handle, value); }

    public bool WantsToRun { get => AnimationStateAccessors.GetWantsToRun(_handle); set => AnimationStateAccessors.SetWantsToRun(_handle, value); }

    public bool UseControllerRotationYaw { get => AnimationStateAccessors.GetUseControllerRotationYaw(_handle); set => AnimationStateAccessors.SetUseControllerRotationYaw(_handle, value); }

    public bool UseRotationSpeedCurve { get => AnimationStateAccessors.GetUseRotationSpeedCurve(_handle); set => AnimationStateAccessors.SetUseRotationSpeedCurve(_handle, value); }

    public bool OrientRotationToMovement { get => AnimationStateAccessors.GetOrientRotationToMovement(_handle); set => AnimationStateAccessors.SetOrientRotationToMovement(_handle, value); }

    public bool UseControllerDesiredRotation { get => AnimationStateAccessors.GetUseControllerDesiredRotation(_handle); set => AnimationStateAccessors.SetUseControllerDesiredRotation(_handle, value); }

    public NativeString256 CurrentGait { get => AnimationStateAccessors.GetCurrentGait(_handle); set => AnimationStateAccessors.SetCurrentGait(_handle, value); }

    /// <summary>
    /// IsMoving is a stored flag with its own setter. It is not derived here from Velocity or
    /// HorizontalSpeed.
    /// </summary>
    public bool IsMoving { get => AnimationStateAccessors.GetIsMoving(_handle); set => AnimationStateAccessors.SetIsMoving(_handle, value); }

    public bool CanUseOrientationWarping { get => AnimationStateAccessors.GetCanUseOrientationWarping(_handle); set => AnimationStateAccessors.SetCanUseOrientationWarping(_handle, value); }

    public bool IsStartCompleted { get => AnimationStateAccessors.GetIsStartCompleted(_handle); set => AnimationStateAccessors.SetIsStartCompleted(_handle, value); }

    public bool CanFootLock { get => AnimationStateAccessors.GetCanFootLock(_handle); set => AnimationStateAccessors.SetCanFootLock(_handle, value); }

    /// <summary>
    /// AttackingRequest, CastingRequest, RecoilingRequest and DodgingRequest are plain bools. This
    /// struct does not clear them after a read.
    /// </summary>
    public bool AttackingRequest { get => AnimationStateAccessors.GetAttackingRequest(_handle); set => AnimationStateAccessors.SetAttackingRequest(_handle, value); }

    public bool CastingRequest { get => AnimationStateAccessors.GetCastingRequest(_handle); set => AnimationStateAccessors.SetCastingRequest(_handle, value); }

    public bool RecoilingRequest { get => AnimationStateAccessors.GetRecoilingRequest(_handle); set => AnimationStateAccessors.SetRecoilingRequest(_handle, value); }

    public bool DodgingRequest { get => AnimationStateAccessors.GetDodgingRequest(_handle); set => AnimationStateAccessors.SetDodgingRequest(_handle, value); }

    public bool AnimIsStaggered { get => AnimationStateAccessors.GetAnimIsStaggered(_handle); set => AnimationStateAccessors.SetAnimIsStaggered(_handle, value); }

    public bool CanExitBlock { get => AnimationStateAccessors.GetCanExitBlock(_handle); set => AnimationStateAccessors.SetCanExitBlock(_handle, value); }

    public bool CanExitAttack { get => AnimationStateAccessors.GetCanExitAttack(_handle); set => AnimationStateAccessors.SetCanExitAttack(_handle, value); }

    public bool IsUsingFullBody { get => AnimationStateAccessors.GetIsUsingFullBody(_handle); set => AnimationStateAccessors.SetIsUsingFullBody(_handle, value); }

    public bool ForceExitEquip { get => AnimationStateAccessors.GetForceExitEquip(_handle); set => AnimationStateAccessors.SetForceExitEquip(_handle, value); }

    /// <summary>
    /// The nine AnimLayerClassName members each hold one NativeString256, one per layer, and each
    /// is read and written on its own.
    /// </summary>
    public NativeString256 SpellCastAnimLayerClassName { get => AnimationStateAccessors.GetSpellCastAnimLayerClassName(_handle); set => AnimationStateAccessors.SetSpellCastAnimLayerClassName(_handle, value); }

    public NativeString256 BlockAnimLayerClassName { get => AnimationStateAccessors.GetBlockAnimLayerClassName(_handle); set => AnimationStateAccessors.SetBlockAnimLayerClassName(_handle, value); }

    public NativeString256 RecoilAnimLayerClassName { get => AnimationStateAccessors.GetRecoilAnimLayerClassName(_handle); set => AnimationStateAccessors.SetRecoilAnimLayerClassName(_handle, value); }

    public NativeString256 StaggerAnimLayerClassName { get => AnimationStateAccessors.GetStaggerAnimLayerClassName(_handle); set => AnimationStateAccessors.SetStaggerAnimLayerClassName(_handle, value); }

    public NativeString256 DodgeAnimLayerClassName { get => AnimationStateAccessors.GetDodgeAnimLayerClassName(_handle); set => AnimationStateAccessors.SetDodgeAnimLayerClassName(_handle, value); }

    /// <summary>
    /// The accessor is named GetGetUpAnimLayerClassName because the Get prefix is joined to the
    /// field name GetUpAnimLayerClassName.
    /// </summary>
    public NativeString256 GetUpAnimLayerClassName { get => AnimationStateAccessors.GetGetUpAnimLayerClassName(_handle); set => AnimationStateAccessors.SetGetUpAnimLayerClassName(_handle, value); }

    public NativeString256 InAirAnimLayerClassName { get => AnimationStateAccessors.GetInAirAnimLayerClassName(_handle); set => AnimationStateAccessors.SetInAirAnimLayerClassName(_handle, value); }

    public NativeString256 TorchAnimLayerClassName { get => AnimationStateAccessors.GetTorchAnimLayerClassName(_handle); set => AnimationStateAccessors.SetTorchAnimLayerClassName(_handle, value); }

    public NativeString256 ShieldHandPoseAnimLayerClassName { get => AnimationStateAccessors.GetShieldHandPoseAnimLayerClassName(_handle); set => AnimationStateAccessors.SetShieldHandPoseAnimLayerClassName(_handle, value); }

    public bool HasMeleeWeapon { get => AnimationStateAccessors.GetHasMeleeWeapon(_handle); set => AnimationStateAccessors.SetHasMeleeWeapon(_handle, value); }

    /// <summary>
    /// MeleeSequenceName with MeleePlayRate, and MontageName with MontagePosition, are stored as
    /// separate fields. Changing a name does not reset its paired float here.
    /// </summary>
    public NativeString256 MeleeSequenceName { get => AnimationStateAccessors.GetMeleeSequenceName(_handle); set => AnimationStateAccessors.SetMeleeSequenceName(_handle, value); }

    public float MeleePlayRate { get => AnimationStateAccessors.GetMeleePlayRate(_handle); set => AnimationStateAccessors.SetMeleePlayRate(_handle, value); }

    public NativeString256 MontageName { get => AnimationStateAccessors.GetMontageName(_handle); set => AnimationStateAccessors.SetMontageName(_handle, value); }

    public float MontagePosition { get => AnimationStateAccessors.GetMontagePosition(_handle); set => AnimationStateAccessors.SetMontagePosition(_handle, value); }
    /// <summary>
    /// The Kind, X and Y fields of ParentCell are exposed as ParentCellKind, ParentCellX and
    /// ParentCellY, with the prefix coming from the Include on the type. X and Y are ints with no
    /// bounds check here, so negative coordinates pass straight through.
    /// </summary>
    public ParentCellKind ParentCellKind { get => ParentCellAccessors.GetKind(_handle); set => ParentCellAccessors.SetKind(_handle, value); }
    public int ParentCellX { get => ParentCellAccessors.GetX(_handle); set => ParentCellAccessors.SetX(_handle, value); }
    public int ParentCellY { get => ParentCellAccessors.GetY(_handle); set => ParentCellAccessors.SetY(_handle, value); }

    /// <summary>
    /// Cell comes from CellHandoffTarget, not ParentCell, because that Include has an empty prefix.
    /// It is a FullCellId, whereas the parent cell is stored as a kind plus X and Y.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public FullCellId Cell { get => CellHandoffTargetAccessors.GetCell(_handle); set => CellHandoffTargetAccessors.SetCell(_handle, value); }

    /// <summary>
    /// Result and FollowedPlayer come from DoorFollow and are hidden from IntelliSense. Because of
    /// the empty prefix, callers see the generic name Result.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DoorFollowResult Result { get => DoorFollowAccessors.GetResult(_handle); set => DoorFollowAccessors.SetResult(_handle, value); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public PlayerId FollowedPlayer { get => DoorFollowAccessors.GetFollowedPlayer(_handle); set => DoorFollowAccessors.SetFollowedPlayer(_handle, value); }

    /// <summary>
    /// RefId and SpawnerRefId are both raw uint values, while BaseId and CurrentPoison use
    /// NetworkFormId.
    /// </summary>
    public uint RefId { get => RefIdMixinAccessors.GetRefId(_handle); set => RefIdMixinAccessors.SetRefId(_handle, value); }

    public NetworkFormId BaseId { get => BaseIdMixinAccessors.GetBaseId(_handle); set => BaseIdMixinAccessors.SetBaseId(_handle, value); }

    /// <summary>
    /// CurrentPoison and IsServerSeeded belong to Equipment, the same component that holds the
    /// Items list further down.
    /// </summary>
    public NetworkFormId CurrentPoison { get => EquipmentAccessors.GetCurrentPoison(_handle); set => EquipmentAccessors.SetCurrentPoison(_handle, value); }

    public bool IsServerSeeded { get => EquipmentAccessors.GetIsServerSeeded(_handle); set => EquipmentAccessors.SetIsServerSeeded(_handle, value); }

    /// <summary>
    /// The three current vitals and their Base counterparts are six independent floats, each
    /// forwarded as given. No clamping happens in this struct, for example of Hp to HpBase.
    /// </summary>
    public float Hp { get => VitalsAccessors.GetHp(_handle); set => VitalsAccessors.SetHp(_handle, value); }

    public float Magicka { get => VitalsAccessors.GetMagicka(_handle); set => VitalsAccessors.SetMagicka(_handle, value); }

    public float Fatigue { get => VitalsAccessors.GetFatigue(_handle); set => VitalsAccessors.SetFatigue(_handle, value); }

    public float HpBase { get => VitalsAccessors.GetHpBase(_handle); set => VitalsAccessors.SetHpBase(_handle, value); }

    public float MagickaBase { get => VitalsAccessors.GetMagickaBase(_handle); set => VitalsAccessors.SetMagickaBase(_handle, value); }

    public float FatigueBase { get => VitalsAccessors.GetFatigueBase(_handle); set => VitalsAccessors.SetFatigueBase(_handle, value); }

    /// <summary>
    /// Level is a ushort, so its range is 0 to 65535, and assigning an int needs a cast.
    /// </summary>
    public ushort Level { get => LevelMixinAccessors.GetLevel(_handle); set => LevelMixinAccessors.SetLevel(_handle, value); }

    public uint SpawnerRefId { get => SpawnOriginAccessors.GetSpawnerRefId(_handle); set => SpawnOriginAccessors.SetSpawnerRefId(_handle, value); }

    /// <summary>
    /// LastSeq comes from AiIntent and ReportedSeq from AiState. Both are ushort, so incrementing
    /// 65535 in an unchecked context yields 0.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ushort LastSeq { get => AiIntentAccessors.GetLastSeq(_handle); set => AiIntentAccessors.SetLastSeq(_handle, value); }

    public ushort ReportedSeq { get => AiStateAccessors.GetReportedSeq(_handle); set => AiStateAccessors.SetReportedSeq(_handle, value); }
    /// <summary>
    /// ReportedSeq and ReportedOutcome sit side by side in AiState, but each is written by its own
    /// setter call.
    /// </summary>
    public AiIntentOutcome ReportedOutcome { get => AiStateAccessors.GetReportedOutcome(_handle); set => AiStateAccessors.SetReportedOutcome(_handle, value); }

    /// <summary>
    /// PackageFormId is a raw uint, not a NetworkFormId like BaseId.
    /// </summary>
    public uint PackageFormId { get => AiStateAccessors.GetPackageFormId(_handle); set => AiStateAccessors.SetPackageFormId(_handle, value); }
    public AiPackageType PackageType { get => AiStateAccessors.GetPackageType(_handle); set => AiStateAccessors.SetPackageType(_handle, value); }
    /// <summary>
    /// Procedure and ProcedureIndex are separate fields, so setting the procedure does not reset
    /// the index here.
    /// </summary>
    public AiProcedure Procedure { get => AiStateAccessors.GetProcedure(_handle); set => AiStateAccessors.SetProcedure(_handle, value); }
    public int ProcedureIndex { get => AiStateAccessors.GetProcedureIndex(_handle); set => AiStateAccessors.SetProcedureIndex(_handle, value); }

    /// <summary>
    /// Overridden is a plain flag in AiState with its own getter and setter.
    /// </summary>
    public bool Overridden { get => AiStateAccessors.GetOverridden(_handle); set => AiStateAccessors.SetOverridden(_handle, value); }

    /// <summary>
    /// Each AnimationState list field gets the same nine members: whole-list get and set, indexed
    /// get and set, Contains, Add, Insert, RemoveAt and Clear, plus a Count property further down.
    /// The whole-list getter returns NativeList&lt;T&gt;.ReadOnly, so changes go through the
    /// mutating methods rather than through the returned value.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly GetAnimActionSamples() => AnimationStateAccessors.GetAnimActionSamples(_handle);
    /// <summary>
    /// Every member that alters a list carries a Changes attribute naming its component field, such
    /// as AnimationState.Field.AnimActionSamples. The getters, Contains and Count carry none.
    /// </summary>
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void SetAnimActionSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetAnimActionSamples(_handle, value);
    /// <summary>
    /// This overload is told apart from the parameterless getter by its int index. The index goes
    /// straight to the accessor with no bounds check in this struct.
    /// </summary>
    public SequencedSample GetAnimActionSamples(int index) => AnimationStateAccessors.GetAnimActionSamples(_handle, index);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void SetAnimActionSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetAnimActionSamples(_handle, index, value);
    /// <summary>
    /// Contains takes the sample by in reference and leaves the comparison to the accessor.
    /// </summary>
    public bool ContainsAnimActionSamples(in SequencedSample value) => AnimationStateAccessors.ContainsAnimActionSamples(_handle, value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void AddAnimActionSamples(in SequencedSample value) => AnimationStateAccessors.AddAnimActionSamples(_handle, value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void InsertAnimActionSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertAnimActionSamples(_handle, index, value);
    /// <summary>
    /// RemoveAt returns the element it removed, so a caller can read and delete in one call.
    /// </summary>
    [Changes("AnimationState.Field.AnimActionSamples")]
    public SequencedSample RemoveAtAnimActionSamples(int index) => AnimationStateAccessors.RemoveAtAnimActionSamples(_handle, index);
    /// <summary>
    /// Clear empties only AnimActionSamples; the other sample and tag lists are untouched.
    /// </summary>
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void ClearAnimActionSamples() => AnimationStateAccessors.ClearAnimActionSamples(_handle);

    /// <summary>
    /// GameplayTags, AnimTags, LastAnimTags, AttackingTags, BlockingTags and EquipUnequipTags are
    /// six lists of NativeString256, each with the same nine-member pattern.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetGameplayTags() => AnimationStateAccessors.GetGameplayTags(_handle);
    [Changes("AnimationState.Field.GameplayTags")]
    public void SetGameplayTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetGameplayTags(_handle, value);
    public NativeString256 GetGameplayTags(int index) => AnimationStateAccessors.GetGameplayTags(_handle, index);
    [Changes("AnimationState.Field.GameplayTags")]
    public void SetGameplayTags(int index, in NativeString256 value) => AnimationStateAccessors.SetGameplayTags(_handle, index, value);
    /// <summary>
    /// Tests a single tag for membership in one accessor call, with no need to fetch the list
    /// first.
    /// </summary>
    public bool ContainsGameplayTags(in NativeString256 value) => AnimationStateAccessors.ContainsGameplayTags(_handle, value);
    [Changes("AnimationState.Field.GameplayTags")]
    public void AddGameplayTags(in NativeString256 value) => AnimationStateAccessors.AddGameplayTags(_handle, value);
    [Changes("AnimationState.Field.GameplayTags")]
    public void InsertGameplayTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertGameplayTags(_handle, index, value);
    [Changes("AnimationState.Field.GameplayTags")]
    public NativeString256 RemoveAtGameplayTags(int index) => AnimationStateAccessors.RemoveAtGameplayTags(_handle, index);
    [Changes("AnimationState.Field.GameplayTags")]
    public void ClearGameplayTags() => AnimationStateAccessors.ClearGameplayTags(_handle);

    /// <summary>
    /// AnimTags and LastAnimTags are separate lists. Nothing here copies AnimTags into
    /// LastAnimTags, so each changes only through its own methods.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetAnimTags() => AnimationStateAccessors.GetAnimTags(_handle);
    [Changes("AnimationState.Field.AnimTags")]
    public void SetAnimTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAnimTags(_handle, value);
    public NativeString256 GetAnimTags(int index) => AnimationStateAccessors.GetAnimTags(_handle, index);
    [Changes("AnimationState.Field.AnimTags")]
    public void SetAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.SetAnimTags(_handle, index, value);
    public bool ContainsAnimTags(in NativeString256 value) => AnimationStateAccessors.ContainsAnimTags(_handle, value);
    [Changes("AnimationState.Field.AnimTags")]
    public void AddAnimTags(in NativeString256 value) => AnimationStateAccessors.AddAnimTags(_handle, value);
    [Changes("AnimationState.Field.AnimTags")]
    public void InsertAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertAnimTags(_handle, index, value);
    [Changes("AnimationState.Field.AnimTags")]
    public NativeString256 RemoveAtAnimTags(int index) => AnimationStateAccessors.RemoveAtAnimTags(_handle, index);
    [Changes("AnimationState.Field.AnimTags")]
    public void ClearAnimTags() => AnimationStateAccessors.ClearAnimTags(_handle);

    public NativeList<NativeString256>.ReadOnly GetLastAnimTags() => AnimationStateAccessors.GetLastAnimTags(_handle);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void SetLastAnimTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetLastAnimTags(_handle, value);
    public NativeString256 GetLastAnimTags(int index) => AnimationStateAccessors.GetLastAnimTags(_handle, index);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void SetLastAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.SetLastAnimTags(_handle, index, value);
    public bool ContainsLastAnimTags(in NativeString256 value) => AnimationStateAccessors.ContainsLastAnimTags(_handle, value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void AddLastAnimTags(in NativeString256 value) => AnimationStateAccessors.AddLastAnimTags(_handle, value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void InsertLastAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertLastAnimTags(_handle, index, value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public NativeString256 RemoveAtLastAnimTags(int index) => AnimationStateAccessors.RemoveAtLastAnimTags(_handle, index);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void ClearLastAnimTags() => AnimationStateAccessors.ClearLastAnimTags(_handle);

    /// <summary>
    /// AttackingTags and BlockingTags are independent lists, and adding to one leaves the other as
    /// it was.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetAttackingTags() => AnimationStateAccessors.GetAttackingTags(_handle);
    [Changes("AnimationState.Field.AttackingTags")]
    public void SetAttackingTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAttackingTags(_handle, value);
    public NativeString256 GetAttackingTags(int index) => AnimationStateAccessors.GetAttackingTags(_handle, index);
    [Changes("AnimationState.Field.AttackingTags")]
    public void SetAttackingTags(int index, in NativeString256 value) => AnimationStateAccessors.SetAttackingTags(_handle, index, value);
    public bool ContainsAttackingTags(in NativeString256 value) => AnimationStateAccessors.ContainsAttackingTags(_handle, value);
    [Changes("AnimationState.Field.AttackingTags")]
    public void AddAttackingTags(in NativeString256 value) => AnimationStateAccessors.AddAttackingTags(_handle, value);
    [Changes("AnimationState.Field.AttackingTags")]
    public void InsertAttackingTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertAttackingTags(_handle, index, value);
    [Changes("AnimationState.Field.AttackingTags")]
    public NativeString256 RemoveAtAttackingTags(int index) => AnimationStateAccessors.RemoveAtAttackingTags(_handle, index);
    [Changes("AnimationState.Field.AttackingTags")]
    public void ClearAttackingTags() => AnimationStateAccessors.ClearAttackingTags(_handle);

    public NativeList<NativeString256>.ReadOnly GetBlockingTags() => AnimationStateAccessors.GetBlockingTags(_handle);
    [Changes("AnimationState.Field.BlockingTags")]
    public void SetBlockingTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetBlockingTags(_handle, value);
    public NativeString256 GetBlockingTags(int index) => AnimationStateAccessors.GetBlockingTags(_handle, index);
    [Changes("AnimationState.Field.BlockingTags")]
    public void SetBlockingTags(int index, in NativeString256 value) => AnimationStateAccessors.SetBlockingTags(_handle, index, value);
    public bool ContainsBlockingTags(in NativeString256 value) => AnimationStateAccessors.ContainsBlockingTags(_handle, value);
    [Changes("AnimationState.Field.BlockingTags")]
    public void AddBlockingTags(in NativeString256 value) => AnimationStateAccessors.AddBlockingTags(_handle, value);
    [Changes("AnimationState.Field.BlockingTags")]
    public void InsertBlockingTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertBlockingTags(_handle, index, value);
    [Changes("AnimationState.Field.BlockingTags")]
    public NativeString256 RemoveAtBlockingTags(int index) => AnimationStateAccessors.RemoveAtBlockingTags(_handle, index);
    [Changes("AnimationState.Field.BlockingTags")]
    public void ClearBlockingTags() => AnimationStateAccessors.ClearBlockingTags(_handle);

    /// <summary>
    /// EquipUnequipTags is the last string list; it follows the same pattern and is tagged
    /// AnimationState.Field.EquipUnequipTags.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetEquipUnequipTags() => AnimationStateAccessors.GetEquipUnequipTags(_handle);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void SetEquipUnequipTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetEquipUnequipTags(_handle, value);
    public NativeString256 GetEquipUnequipTags(int index) => AnimationStateAccessors.GetEquipUnequipTags(_handle, index);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void SetEquipUnequipTags(int index, in NativeString256 value) => AnimationStateAccessors.SetEquipUnequipTags(_handle, index, value);
    public bool ContainsEquipUnequipTags(in NativeString256 value) => AnimationStateAccessors.ContainsEquipUnequipTags(_handle, value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void AddEquipUnequipTags(in NativeString256 value) => AnimationStateAccessors.AddEquipUnequipTags(_handle, value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void InsertEquipUnequipTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertEquipUnequipTags(_handle, index, value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public NativeString256 RemoveAtEquipUnequipTags(int index) => AnimationStateAccessors.RemoveAtEquipUnequipTags(_handle, index);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void ClearEquipUnequipTags() => AnimationStateAccessors.ClearEquipUnequipTags(_handle);

    /// <summary>
    /// CastingRequestSamples and MeleeMontageSamples, like AnimActionSamples, hold SequencedSample
    /// values rather than strings.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly GetCastingRequestSamples() => AnimationStateAccessors.GetCastingRequestSamples(_handle);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void SetCastingRequestSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetCastingRequestSamples(_handle, value);
    public SequencedSample GetCastingRequestSamples(int index) => AnimationStateAccessors.GetCastingRequestSamples(_handle, index);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void SetCastingRequestSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetCastingRequestSamples(_handle, index, value);
    public bool ContainsCastingRequestSamples(in SequencedSample value) => AnimationStateAccessors.ContainsCastingRequestSamples(_handle, value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void AddCastingRequestSamples(in SequencedSample value) => AnimationStateAccessors.AddCastingRequestSamples(_handle, value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void InsertCastingRequestSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertCastingRequestSamples(_handle, index, value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public SequencedSample RemoveAtCastingRequestSamples(int index) => AnimationStateAccessors.RemoveAtCastingRequestSamples(_handle, index);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void ClearCastingRequestSamples() => AnimationStateAccessors.ClearCastingRequestSamples(_handle);

    /// <summary>
    /// MeleeMontageSamples is stored apart from the MontageName and MontagePosition scalars above,
    /// and editing one does not touch the other.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly GetMeleeMontageSamples() => AnimationStateAccessors.GetMeleeMontageSamples(_handle);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void SetMeleeMontageSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetMeleeMontageSamples(_handle, value);
    public SequencedSample GetMeleeMontageSamples(int index) => AnimationStateAccessors.GetMeleeMontageSamples(_handle, index);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void SetMeleeMontageSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetMeleeMontageSamples(_handle, index, value);
    public bool ContainsMeleeMontageSamples(in SequencedSample value) => AnimationStateAccessors.ContainsMeleeMontageSamples(_handle, value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void AddMeleeMontageSamples(in SequencedSample value) => AnimationStateAccessors.AddMeleeMontageSamples(_handle, value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void InsertMeleeMontageSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertMeleeMontageSamples(_handle, index, value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public SequencedSample RemoveAtMeleeMontageSamples(int index) => AnimationStateAccessors.RemoveAtMeleeMontageSamples(_handle, index);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void ClearMeleeMontageSamples() => AnimationStateAccessors.ClearMeleeMontageSamples(_handle);
    /// <summary>
    /// One Count property per list field, each read on demand through its own accessor call. A
    /// count taken before an Add or RemoveAt is stale afterwards; for example, Count 3 followed by
    /// RemoveAtAnimActionSamples(0) leaves 2 elements.
    /// </summary>
    public int AnimActionSamplesCount => AnimationStateAccessors.AnimActionSamplesCount(_handle);
    public int GameplayTagsCount => AnimationStateAccessors.GameplayTagsCount(_handle);
    public int AnimTagsCount => AnimationStateAccessors.AnimTagsCount(_handle);
    public int LastAnimTagsCount => AnimationStateAccessors.LastAnimTagsCount(_handle);
    public int AttackingTagsCount => AnimationStateAccessors.AttackingTagsCount(_handle);
    public int BlockingTagsCount => AnimationStateAccessors.BlockingTagsCount(_handle);
    public int EquipUnequipTagsCount => AnimationStateAccessors.EquipUnequipTagsCount(_handle);
    public int CastingRequestSamplesCount => AnimationStateAccessors.CastingRequestSamplesCount(_handle);
    public int MeleeMontageSamplesCount => AnimationStateAccessors.MeleeMontageSamplesCount(_handle);
    /// <summary>
    /// Items holds the InventoryEntry list of Equipment. It follows the same nine-member pattern as
    /// the AnimationState lists, with ItemsCount as its count.
    /// </summary>
    public NativeList<InventoryEntry>.ReadOnly GetItems() => EquipmentAccessors.GetItems(_handle);
    /// <summary>
    /// Tagged Equipment.Field.Items rather than an AnimationState field, matching the component
    /// this list belongs to.
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public void SetItems(in NativeList<InventoryEntry> value) => EquipmentAccessors.SetItems(_handle, value);
    public InventoryEntry GetItems(int index) => EquipmentAccessors.GetItems(_handle, index);
    [Changes("Equipment.Field.Items")]
    public void SetItems(int index, in InventoryEntry value) => EquipmentAccessors.SetItems(_handle, index, value);
    public bool ContainsItems(in InventoryEntry value) => EquipmentAccessors.ContainsItems(_handle, value);
    [Changes("Equipment.Field.Items")]
    public void AddItems(in InventoryEntry value) => EquipmentAccessors.AddItems(_handle, value);
    [Changes("Equipment.Field.Items")]
    public void InsertItems(int index, in InventoryEntry value) => EquipmentAccessors.InsertItems(_handle, index, value);
    [Changes("Equipment.Field.Items")]
    public InventoryEntry RemoveAtItems(int index) => EquipmentAccessors.RemoveAtItems(_handle, index);
    [Changes("Equipment.Field.Items")]
    public void ClearItems() => EquipmentAccessors.ClearItems(_handle);
    public int ItemsCount => EquipmentAccessors.ItemsCount(_handle);
    /// <summary>
    /// IsDead is read-only and comes from VitalsAccessors.Computed. Unlike Hp or Fatigue, it cannot
    /// be assigned through this struct.
    /// </summary>
    public bool IsDead => VitalsAccessors.Computed.IsDead(_handle);

    /// <summary>
    /// The AiIntent queue of AiIntentEntry follows the list pattern, but every queue member,
    /// QueueCount included, is hidden from IntelliSense with EditorBrowsable(Never).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public NativeList<AiIntentEntry>.ReadOnly GetQueue() => AiIntentAccessors.GetQueue(_handle);

    /// <summary>
    /// Like the other mutators, this carries a Changes attribute with its field name,
    /// AiIntent.Field.Queue.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Changes("AiIntent.Field.Queue")]
    public void SetQueue(in NativeList<AiIntentEntry> value) => AiIntentAccessors.SetQueue(_handle, value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public AiIntentEntry GetQueue(int index) => AiIntentAccessors.GetQueue(_handle, index);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Changes("AiIntent.Field.Queue")]
    public void SetQueue(int index, in AiIntentEntry value) => AiIntentAccessors.SetQueue(_handle, index, value);

    /// <summary>
    /// ContainsQueue reads without changing the queue, so it carries no Changes attribute.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ContainsQueue(in AiIntentEntry value) => AiIntentAccessors.ContainsQueue(_handle, value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Changes("AiIntent.Field.Queue")]
    public void AddQueue(in AiIntentEntry value) => AiIntentAccessors.AddQueue(_handle, value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Changes("AiIntent.Field.Queue")]
    public void InsertQueue(int index, in AiIntentEntry value) => AiIntentAccessors.InsertQueue(_handle, index, value);

    /// <summary>
    /// Returns the removed AiIntentEntry, so a caller can take an entry and drop it in one call.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Changes("AiIntent.Field.Queue")]
    public AiIntentEntry RemoveAtQueue(int index) => AiIntentAccessors.RemoveAtQueue(_handle, index);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Changes("AiIntent.Field.Queue")]
    public void ClearQueue() => AiIntentAccessors.ClearQueue(_handle);

    /// <summary>
    /// QueueCount is read through its own accessor call, so it reflects the queue at the moment it
    /// is read.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int QueueCount => AiIntentAccessors.QueueCount(_handle);

    /// <summary>
    /// Static, so it needs no Npc instance. It registers the handler with CreateHandlerRegistry
    /// under NpcAccessors.Components, the same set that Components returns.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(NpcAccessors.Components, handler);

    /// <summary>
    /// Works like ObserveCreated but registers with DeleteHandlerRegistry. Both are public yet
    /// hidden from IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(NpcAccessors.Components, handler);
}
