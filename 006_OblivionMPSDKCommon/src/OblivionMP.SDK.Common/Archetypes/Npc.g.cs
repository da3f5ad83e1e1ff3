using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace OblivionMP.SDK.Common.Archetypes;

// Generated file. Do not edit.
#nullable enable

/// <summary>
/// Archetype for an NPC. A strict superset of <see cref="Character"/> — adds
/// AI intent queue, cell-handoff, door-follow, presence flags, and script policy.
/// </summary>
[IncludeArchetype(typeof(global::OblivionMP.SDK.Common.Archetypes.Character))]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.CellHandoffTarget), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.CombatTarget), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.DoorFollow), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.RiddenBy), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixin), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnOrigin), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.AiIntent), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.AiState), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.Presence), "")]
[Include(typeof(global::OblivionMP.SDK.Common.Archetypes.Mixins.ScriptPolicy), "")]
[Tag(typeof(global::BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(global::BraviLor.Api.Multiplayer.ECS.Tags.AllowOwnershipTransferOnScopeLeaveTag))]
[Archetype]
public readonly struct Npc : IArchetype, IArchetypeQueryable, IEntityShape
{
    readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Npc(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => NpcAccessors.Components;

    public Npc Keep() => this;

    public System.Numerics.Vector3 Position { get => TransformAccessors.GetPosition(in _handle); set => TransformAccessors.SetPosition(in _handle, value); }
    public float Rotation { get => TransformAccessors.GetRotation(in _handle); set => TransformAccessors.SetRotation(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ActorRotation { get => AnimationMovementAccessors.GetActorRotation(in _handle); set => AnimationMovementAccessors.SetActorRotation(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ControlRotation { get => AnimationMovementAccessors.GetControlRotation(in _handle); set => AnimationMovementAccessors.SetControlRotation(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Numerics.Vector2 DirectionalAxis { get => AnimationMovementAccessors.GetDirectionalAxis(in _handle); set => AnimationMovementAccessors.SetDirectionalAxis(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float DirectionalAxisLength { get => AnimationMovementAccessors.GetDirectionalAxisLength(in _handle); set => AnimationMovementAccessors.SetDirectionalAxisLength(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Numerics.Vector3 ControlInputVector { get => AnimationMovementAccessors.GetControlInputVector(in _handle); set => AnimationMovementAccessors.SetControlInputVector(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Numerics.Vector3 LastControlInputVector { get => AnimationMovementAccessors.GetLastControlInputVector(in _handle); set => AnimationMovementAccessors.SetLastControlInputVector(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float TurnInPlaceAngleThreshold { get => AnimationMovementAccessors.GetTurnInPlaceAngleThreshold(in _handle); set => AnimationMovementAccessors.SetTurnInPlaceAngleThreshold(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ActorForwardPoseOffset { get => AnimationMovementAccessors.GetActorForwardPoseOffset(in _handle); set => AnimationMovementAccessors.SetActorForwardPoseOffset(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Numerics.Vector3 LookAtPoint { get => AnimationMovementAccessors.GetLookAtPoint(in _handle); set => AnimationMovementAccessors.SetLookAtPoint(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float YawRotationDelta { get => AnimationMovementAccessors.GetYawRotationDelta(in _handle); set => AnimationMovementAccessors.SetYawRotationDelta(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float RotationRate { get => AnimationMovementAccessors.GetRotationRate(in _handle); set => AnimationMovementAccessors.SetRotationRate(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float AnalogInputModifier { get => AnimationMovementAccessors.GetAnalogInputModifier(in _handle); set => AnimationMovementAccessors.SetAnalogInputModifier(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Numerics.Vector3 Velocity { get => AnimationMovementAccessors.GetVelocity(in _handle); set => AnimationMovementAccessors.SetVelocity(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Numerics.Vector3 Acceleration { get => AnimationMovementAccessors.GetAcceleration(in _handle); set => AnimationMovementAccessors.SetAcceleration(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CurrentOrientationAngle { get => AnimationMovementAccessors.GetCurrentOrientationAngle(in _handle); set => AnimationMovementAccessors.SetCurrentOrientationAngle(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StartPoseAlpha { get => AnimationMovementAccessors.GetStartPoseAlpha(in _handle); set => AnimationMovementAccessors.SetStartPoseAlpha(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanPoseAlpha { get => AnimationMovementAccessors.GetLeanPoseAlpha(in _handle); set => AnimationMovementAccessors.SetLeanPoseAlpha(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanVertical { get => AnimationMovementAccessors.GetLeanVertical(in _handle); set => AnimationMovementAccessors.SetLeanVertical(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float LeanHorizontal { get => AnimationMovementAccessors.GetLeanHorizontal(in _handle); set => AnimationMovementAccessors.SetLeanHorizontal(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float UpperBodyAngle { get => AnimationMovementAccessors.GetUpperBodyAngle(in _handle); set => AnimationMovementAccessors.SetUpperBodyAngle(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float HorizontalSpeed { get => AnimationMovementAccessors.GetHorizontalSpeed(in _handle); set => AnimationMovementAccessors.SetHorizontalSpeed(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float VerticalSpeed { get => AnimationMovementAccessors.GetVerticalSpeed(in _handle); set => AnimationMovementAccessors.SetVerticalSpeed(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StrideScale { get => AnimationMovementAccessors.GetStrideScale(in _handle); set => AnimationMovementAccessors.SetStrideScale(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float ClampedAxis { get => AnimationMovementAccessors.GetClampedAxis(in _handle); set => AnimationMovementAccessors.SetClampedAxis(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float MinMaxForwardAngle { get => AnimationMovementAccessors.GetMinMaxForwardAngle(in _handle); set => AnimationMovementAccessors.SetMinMaxForwardAngle(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float MinMaxBackwardAngle { get => AnimationMovementAccessors.GetMinMaxBackwardAngle(in _handle); set => AnimationMovementAccessors.SetMinMaxBackwardAngle(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CombatLeanVertical { get => AnimationMovementAccessors.GetCombatLeanVertical(in _handle); set => AnimationMovementAccessors.SetCombatLeanVertical(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float CombatLeanHorizontal { get => AnimationMovementAccessors.GetCombatLeanHorizontal(in _handle); set => AnimationMovementAccessors.SetCombatLeanHorizontal(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Numerics.Vector3 StrideDirection { get => AnimationMovementAccessors.GetStrideDirection(in _handle); set => AnimationMovementAccessors.SetStrideDirection(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StandingLocomotionPlayRate { get => AnimationMovementAccessors.GetStandingLocomotionPlayRate(in _handle); set => AnimationMovementAccessors.SetStandingLocomotionPlayRate(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float StandingLocomotionSpeed { get => AnimationMovementAccessors.GetStandingLocomotionSpeed(in _handle); set => AnimationMovementAccessors.SetStandingLocomotionSpeed(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float SneakingLocomotionPlayRate { get => AnimationMovementAccessors.GetSneakingLocomotionPlayRate(in _handle); set => AnimationMovementAccessors.SetSneakingLocomotionPlayRate(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public float SneakingLocomotionSpeed { get => AnimationMovementAccessors.GetSneakingLocomotionSpeed(in _handle); set => AnimationMovementAccessors.SetSneakingLocomotionSpeed(in _handle, value); }
    public bool InCombatStance { get => AnimationStateAccessors.GetInCombatStance(in _handle); set => AnimationStateAccessors.SetInCombatStance(in _handle, value); }
    public byte CurrentAnimAction { get => AnimationStateAccessors.GetCurrentAnimAction(in _handle); set => AnimationStateAccessors.SetCurrentAnimAction(in _handle, value); }
    public int ComboHitIndex { get => AnimationStateAccessors.GetComboHitIndex(in _handle); set => AnimationStateAccessors.SetComboHitIndex(in _handle, value); }
    public bool WeaponDrawn { get => AnimationStateAccessors.GetWeaponDrawn(in _handle); set => AnimationStateAccessors.SetWeaponDrawn(in _handle, value); }
    public bool CompWeaponDrawn { get => AnimationStateAccessors.GetCompWeaponDrawn(in _handle); set => AnimationStateAccessors.SetCompWeaponDrawn(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterStateFlags CharacterStateFlags { get => AnimationStateAccessors.GetCharacterStateFlags(in _handle); set => AnimationStateAccessors.SetCharacterStateFlags(in _handle, value); }
    public bool WantsToRun { get => AnimationStateAccessors.GetWantsToRun(in _handle); set => AnimationStateAccessors.SetWantsToRun(in _handle, value); }
    public bool UseControllerRotationYaw { get => AnimationStateAccessors.GetUseControllerRotationYaw(in _handle); set => AnimationStateAccessors.SetUseControllerRotationYaw(in _handle, value); }
    public bool UseRotationSpeedCurve { get => AnimationStateAccessors.GetUseRotationSpeedCurve(in _handle); set => AnimationStateAccessors.SetUseRotationSpeedCurve(in _handle, value); }
    public bool OrientRotationToMovement { get => AnimationStateAccessors.GetOrientRotationToMovement(in _handle); set => AnimationStateAccessors.SetOrientRotationToMovement(in _handle, value); }
    public bool UseControllerDesiredRotation { get => AnimationStateAccessors.GetUseControllerDesiredRotation(in _handle); set => AnimationStateAccessors.SetUseControllerDesiredRotation(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 CurrentGait { get => AnimationStateAccessors.GetCurrentGait(in _handle); set => AnimationStateAccessors.SetCurrentGait(in _handle, value); }
    public bool IsMoving { get => AnimationStateAccessors.GetIsMoving(in _handle); set => AnimationStateAccessors.SetIsMoving(in _handle, value); }
    public bool CanUseOrientationWarping { get => AnimationStateAccessors.GetCanUseOrientationWarping(in _handle); set => AnimationStateAccessors.SetCanUseOrientationWarping(in _handle, value); }
    public bool IsStartCompleted { get => AnimationStateAccessors.GetIsStartCompleted(in _handle); set => AnimationStateAccessors.SetIsStartCompleted(in _handle, value); }
    public bool CanFootLock { get => AnimationStateAccessors.GetCanFootLock(in _handle); set => AnimationStateAccessors.SetCanFootLock(in _handle, value); }
    public bool AttackingRequest { get => AnimationStateAccessors.GetAttackingRequest(in _handle); set => AnimationStateAccessors.SetAttackingRequest(in _handle, value); }
    public bool CastingRequest { get => AnimationStateAccessors.GetCastingRequest(in _handle); set => AnimationStateAccessors.SetCastingRequest(in _handle, value); }
    public bool RecoilingRequest { get => AnimationStateAccessors.GetRecoilingRequest(in _handle); set => AnimationStateAccessors.SetRecoilingRequest(in _handle, value); }
    public bool DodgingRequest { get => AnimationStateAccessors.GetDodgingRequest(in _handle); set => AnimationStateAccessors.SetDodgingRequest(in _handle, value); }
    public bool AnimIsStaggered { get => AnimationStateAccessors.GetAnimIsStaggered(in _handle); set => AnimationStateAccessors.SetAnimIsStaggered(in _handle, value); }
    public bool CanExitBlock { get => AnimationStateAccessors.GetCanExitBlock(in _handle); set => AnimationStateAccessors.SetCanExitBlock(in _handle, value); }
    public bool CanExitAttack { get => AnimationStateAccessors.GetCanExitAttack(in _handle); set => AnimationStateAccessors.SetCanExitAttack(in _handle, value); }
    public bool IsUsingFullBody { get => AnimationStateAccessors.GetIsUsingFullBody(in _handle); set => AnimationStateAccessors.SetIsUsingFullBody(in _handle, value); }
    public bool ForceExitEquip { get => AnimationStateAccessors.GetForceExitEquip(in _handle); set => AnimationStateAccessors.SetForceExitEquip(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 SpellCastAnimLayerClassName { get => AnimationStateAccessors.GetSpellCastAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetSpellCastAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 BlockAnimLayerClassName { get => AnimationStateAccessors.GetBlockAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetBlockAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 RecoilAnimLayerClassName { get => AnimationStateAccessors.GetRecoilAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetRecoilAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 StaggerAnimLayerClassName { get => AnimationStateAccessors.GetStaggerAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetStaggerAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 DodgeAnimLayerClassName { get => AnimationStateAccessors.GetDodgeAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetDodgeAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 GetUpAnimLayerClassName { get => AnimationStateAccessors.GetGetUpAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetGetUpAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 InAirAnimLayerClassName { get => AnimationStateAccessors.GetInAirAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetInAirAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 TorchAnimLayerClassName { get => AnimationStateAccessors.GetTorchAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetTorchAnimLayerClassName(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 ShieldHandPoseAnimLayerClassName { get => AnimationStateAccessors.GetShieldHandPoseAnimLayerClassName(in _handle); set => AnimationStateAccessors.SetShieldHandPoseAnimLayerClassName(in _handle, value); }
    public bool HasMeleeWeapon { get => AnimationStateAccessors.GetHasMeleeWeapon(in _handle); set => AnimationStateAccessors.SetHasMeleeWeapon(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 MeleeSequenceName { get => AnimationStateAccessors.GetMeleeSequenceName(in _handle); set => AnimationStateAccessors.SetMeleeSequenceName(in _handle, value); }
    public float MeleePlayRate { get => AnimationStateAccessors.GetMeleePlayRate(in _handle); set => AnimationStateAccessors.SetMeleePlayRate(in _handle, value); }
    public global::BraviLor.Native.Container.NativeString256 MontageName { get => AnimationStateAccessors.GetMontageName(in _handle); set => AnimationStateAccessors.SetMontageName(in _handle, value); }
    public float MontagePosition { get => AnimationStateAccessors.GetMontagePosition(in _handle); set => AnimationStateAccessors.SetMontagePosition(in _handle, value); }
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>.ReadOnly GetAnimActionSamples() => AnimationStateAccessors.GetAnimActionSamples(in _handle);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void SetAnimActionSamples(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample> value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, in value);
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample GetAnimActionSamples(int index) => AnimationStateAccessors.GetAnimActionSamples(in _handle, index);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void SetAnimActionSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, index, in value);
    public bool ContainsAnimActionSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.ContainsAnimActionSamples(in _handle, in value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void AddAnimActionSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.AddAnimActionSamples(in _handle, in value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void InsertAnimActionSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.InsertAnimActionSamples(in _handle, index, in value);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample RemoveAtAnimActionSamples(int index) => AnimationStateAccessors.RemoveAtAnimActionSamples(in _handle, index);
    [Changes("AnimationState.Field.AnimActionSamples")]
    public void ClearAnimActionSamples() => AnimationStateAccessors.ClearAnimActionSamples(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetGameplayTags() => AnimationStateAccessors.GetGameplayTags(in _handle);
    [Changes("AnimationState.Field.GameplayTags")]
    public void SetGameplayTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value) => AnimationStateAccessors.SetGameplayTags(in _handle, in value);
    public global::BraviLor.Native.Container.NativeString256 GetGameplayTags(int index) => AnimationStateAccessors.GetGameplayTags(in _handle, index);
    [Changes("AnimationState.Field.GameplayTags")]
    public void SetGameplayTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.SetGameplayTags(in _handle, index, in value);
    public bool ContainsGameplayTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.ContainsGameplayTags(in _handle, in value);
    [Changes("AnimationState.Field.GameplayTags")]
    public void AddGameplayTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.AddGameplayTags(in _handle, in value);
    [Changes("AnimationState.Field.GameplayTags")]
    public void InsertGameplayTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.InsertGameplayTags(in _handle, index, in value);
    [Changes("AnimationState.Field.GameplayTags")]
    public global::BraviLor.Native.Container.NativeString256 RemoveAtGameplayTags(int index) => AnimationStateAccessors.RemoveAtGameplayTags(in _handle, index);
    [Changes("AnimationState.Field.GameplayTags")]
    public void ClearGameplayTags() => AnimationStateAccessors.ClearGameplayTags(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetAnimTags() => AnimationStateAccessors.GetAnimTags(in _handle);
    [Changes("AnimationState.Field.AnimTags")]
    public void SetAnimTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value) => AnimationStateAccessors.SetAnimTags(in _handle, in value);
    public global::BraviLor.Native.Container.NativeString256 GetAnimTags(int index) => AnimationStateAccessors.GetAnimTags(in _handle, index);
    [Changes("AnimationState.Field.AnimTags")]
    public void SetAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.SetAnimTags(in _handle, index, in value);
    public bool ContainsAnimTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.ContainsAnimTags(in _handle, in value);
    [Changes("AnimationState.Field.AnimTags")]
    public void AddAnimTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.AddAnimTags(in _handle, in value);
    [Changes("AnimationState.Field.AnimTags")]
    public void InsertAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.InsertAnimTags(in _handle, index, in value);
    [Changes("AnimationState.Field.AnimTags")]
    public global::BraviLor.Native.Container.NativeString256 RemoveAtAnimTags(int index) => AnimationStateAccessors.RemoveAtAnimTags(in _handle, index);
    [Changes("AnimationState.Field.AnimTags")]
    public void ClearAnimTags() => AnimationStateAccessors.ClearAnimTags(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetLastAnimTags() => AnimationStateAccessors.GetLastAnimTags(in _handle);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void SetLastAnimTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value) => AnimationStateAccessors.SetLastAnimTags(in _handle, in value);
    public global::BraviLor.Native.Container.NativeString256 GetLastAnimTags(int index) => AnimationStateAccessors.GetLastAnimTags(in _handle, index);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void SetLastAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);
    public bool ContainsLastAnimTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void AddLastAnimTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.AddLastAnimTags(in _handle, in value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void InsertLastAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);
    [Changes("AnimationState.Field.LastAnimTags")]
    public global::BraviLor.Native.Container.NativeString256 RemoveAtLastAnimTags(int index) => AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);
    [Changes("AnimationState.Field.LastAnimTags")]
    public void ClearLastAnimTags() => AnimationStateAccessors.ClearLastAnimTags(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetAttackingTags() => AnimationStateAccessors.GetAttackingTags(in _handle);
    [Changes("AnimationState.Field.AttackingTags")]
    public void SetAttackingTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value) => AnimationStateAccessors.SetAttackingTags(in _handle, in value);
    public global::BraviLor.Native.Container.NativeString256 GetAttackingTags(int index) => AnimationStateAccessors.GetAttackingTags(in _handle, index);
    [Changes("AnimationState.Field.AttackingTags")]
    public void SetAttackingTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.SetAttackingTags(in _handle, index, in value);
    public bool ContainsAttackingTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.ContainsAttackingTags(in _handle, in value);
    [Changes("AnimationState.Field.AttackingTags")]
    public void AddAttackingTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.AddAttackingTags(in _handle, in value);
    [Changes("AnimationState.Field.AttackingTags")]
    public void InsertAttackingTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.InsertAttackingTags(in _handle, index, in value);
    [Changes("AnimationState.Field.AttackingTags")]
    public global::BraviLor.Native.Container.NativeString256 RemoveAtAttackingTags(int index) => AnimationStateAccessors.RemoveAtAttackingTags(in _handle, index);
    [Changes("AnimationState.Field.AttackingTags")]
    public void ClearAttackingTags() => AnimationStateAccessors.ClearAttackingTags(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetBlockingTags() => AnimationStateAccessors.GetBlockingTags(in _handle);
    [Changes("AnimationState.Field.BlockingTags")]
    public void SetBlockingTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value) => AnimationStateAccessors.SetBlockingTags(in _handle, in value);
    public global::BraviLor.Native.Container.NativeString256 GetBlockingTags(int index) => AnimationStateAccessors.GetBlockingTags(in _handle, index);
    [Changes("AnimationState.Field.BlockingTags")]
    public void SetBlockingTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.SetBlockingTags(in _handle, index, in value);
    public bool ContainsBlockingTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.ContainsBlockingTags(in _handle, in value);
    [Changes("AnimationState.Field.BlockingTags")]
    public void AddBlockingTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.AddBlockingTags(in _handle, in value);
    [Changes("AnimationState.Field.BlockingTags")]
    public void InsertBlockingTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.InsertBlockingTags(in _handle, index, in value);
    [Changes("AnimationState.Field.BlockingTags")]
    public global::BraviLor.Native.Container.NativeString256 RemoveAtBlockingTags(int index) => AnimationStateAccessors.RemoveAtBlockingTags(in _handle, index);
    [Changes("AnimationState.Field.BlockingTags")]
    public void ClearBlockingTags() => AnimationStateAccessors.ClearBlockingTags(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetEquipUnequipTags() => AnimationStateAccessors.GetEquipUnequipTags(in _handle);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void SetEquipUnequipTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, in value);
    public global::BraviLor.Native.Container.NativeString256 GetEquipUnequipTags(int index) => AnimationStateAccessors.GetEquipUnequipTags(in _handle, index);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void SetEquipUnequipTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, index, in value);
    public bool ContainsEquipUnequipTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.ContainsEquipUnequipTags(in _handle, in value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void AddEquipUnequipTags(in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.AddEquipUnequipTags(in _handle, in value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void InsertEquipUnequipTags(int index, in global::BraviLor.Native.Container.NativeString256 value) => AnimationStateAccessors.InsertEquipUnequipTags(in _handle, index, in value);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public global::BraviLor.Native.Container.NativeString256 RemoveAtEquipUnequipTags(int index) => AnimationStateAccessors.RemoveAtEquipUnequipTags(in _handle, index);
    [Changes("AnimationState.Field.EquipUnequipTags")]
    public void ClearEquipUnequipTags() => AnimationStateAccessors.ClearEquipUnequipTags(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>.ReadOnly GetCastingRequestSamples() => AnimationStateAccessors.GetCastingRequestSamples(in _handle);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void SetCastingRequestSamples(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample> value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, in value);
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample GetCastingRequestSamples(int index) => AnimationStateAccessors.GetCastingRequestSamples(in _handle, index);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void SetCastingRequestSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, index, in value);
    public bool ContainsCastingRequestSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.ContainsCastingRequestSamples(in _handle, in value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void AddCastingRequestSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.AddCastingRequestSamples(in _handle, in value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void InsertCastingRequestSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.InsertCastingRequestSamples(in _handle, index, in value);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample RemoveAtCastingRequestSamples(int index) => AnimationStateAccessors.RemoveAtCastingRequestSamples(in _handle, index);
    [Changes("AnimationState.Field.CastingRequestSamples")]
    public void ClearCastingRequestSamples() => AnimationStateAccessors.ClearCastingRequestSamples(in _handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>.ReadOnly GetMeleeMontageSamples() => AnimationStateAccessors.GetMeleeMontageSamples(in _handle);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void SetMeleeMontageSamples(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample> value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, in value);
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample GetMeleeMontageSamples(int index) => AnimationStateAccessors.GetMeleeMontageSamples(in _handle, index);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void SetMeleeMontageSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, index, in value);
    public bool ContainsMeleeMontageSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.ContainsMeleeMontageSamples(in _handle, in value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void AddMeleeMontageSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.AddMeleeMontageSamples(in _handle, in value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public void InsertMeleeMontageSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value) => AnimationStateAccessors.InsertMeleeMontageSamples(in _handle, index, in value);
    [Changes("AnimationState.Field.MeleeMontageSamples")]
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample RemoveAtMeleeMontageSamples(int index) => AnimationStateAccessors.RemoveAtMeleeMontageSamples(in _handle, index);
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
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind ParentCellKind { get => ParentCellAccessors.GetKind(in _handle); set => ParentCellAccessors.SetKind(in _handle, value); }
    public int ParentCellX { get => ParentCellAccessors.GetX(in _handle); set => ParentCellAccessors.SetX(in _handle, value); }
    public int ParentCellY { get => ParentCellAccessors.GetY(in _handle); set => ParentCellAccessors.SetY(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId BaseId { get => BaseIdMixinAccessors.GetBaseId(in _handle); set => BaseIdMixinAccessors.SetBaseId(in _handle, value); }
    public ushort Level { get => LevelMixinAccessors.GetLevel(in _handle); set => LevelMixinAccessors.SetLevel(in _handle, value); }
    public float Hp { get => VitalsAccessors.GetHp(in _handle); set => VitalsAccessors.SetHp(in _handle, value); }
    public void PredictHp(float value) => VitalsAccessors.PredictHp(in _handle, value);
    public float Magicka { get => VitalsAccessors.GetMagicka(in _handle); set => VitalsAccessors.SetMagicka(in _handle, value); }
    public float Fatigue { get => VitalsAccessors.GetFatigue(in _handle); set => VitalsAccessors.SetFatigue(in _handle, value); }
    public float HpBase { get => VitalsAccessors.GetHpBase(in _handle); set => VitalsAccessors.SetHpBase(in _handle, value); }
    public float MagickaBase { get => VitalsAccessors.GetMagickaBase(in _handle); set => VitalsAccessors.SetMagickaBase(in _handle, value); }
    public float FatigueBase { get => VitalsAccessors.GetFatigueBase(in _handle); set => VitalsAccessors.SetFatigueBase(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId CurrentPoison { get => EquipmentAccessors.GetCurrentPoison(in _handle); set => EquipmentAccessors.SetCurrentPoison(in _handle, value); }
    public bool IsServerSeeded { get => EquipmentAccessors.GetIsServerSeeded(in _handle); set => EquipmentAccessors.SetIsServerSeeded(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public global::BraviLor.Api.Idents.FullCellId Cell { get => CellHandoffTargetAccessors.GetCell(in _handle); set => CellHandoffTargetAccessors.SetCell(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.DoorFollowResult Result { get => DoorFollowAccessors.GetResult(in _handle); set => DoorFollowAccessors.SetResult(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public global::BraviLor.Api.Idents.PlayerId FollowedPlayer { get => DoorFollowAccessors.GetFollowedPlayer(in _handle); set => DoorFollowAccessors.SetFollowedPlayer(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public global::BraviLor.Api.Idents.PlayerId Rider { get => RiddenByAccessors.GetRider(in _handle); set => RiddenByAccessors.SetRider(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public uint RiderRefId { get => RiddenByAccessors.GetRiderRefId(in _handle); set => RiddenByAccessors.SetRiderRefId(in _handle, value); }
    public uint RefId { get => RefIdMixinAccessors.GetRefId(in _handle); set => RefIdMixinAccessors.SetRefId(in _handle, value); }
    public uint SpawnerRefId { get => SpawnOriginAccessors.GetSpawnerRefId(in _handle); set => SpawnOriginAccessors.SetSpawnerRefId(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ushort LastSeq { get => AiIntentAccessors.GetLastSeq(in _handle); set => AiIntentAccessors.SetLastSeq(in _handle, value); }
    public ushort ReportedSeq { get => AiStateAccessors.GetReportedSeq(in _handle); set => AiStateAccessors.SetReportedSeq(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentOutcome ReportedOutcome { get => AiStateAccessors.GetReportedOutcome(in _handle); set => AiStateAccessors.SetReportedOutcome(in _handle, value); }
    public uint PackageFormId { get => AiStateAccessors.GetPackageFormId(in _handle); set => AiStateAccessors.SetPackageFormId(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiPackageType PackageType { get => AiStateAccessors.GetPackageType(in _handle); set => AiStateAccessors.SetPackageType(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiProcedure Procedure { get => AiStateAccessors.GetProcedure(in _handle); set => AiStateAccessors.SetProcedure(in _handle, value); }
    public int ProcedureIndex { get => AiStateAccessors.GetProcedureIndex(in _handle); set => AiStateAccessors.SetProcedureIndex(in _handle, value); }
    public bool Overridden { get => AiStateAccessors.GetOverridden(in _handle); set => AiStateAccessors.SetOverridden(in _handle, value); }
    public bool IsDisabled { get => PresenceAccessors.GetIsDisabled(in _handle); set => PresenceAccessors.SetIsDisabled(in _handle, value); }
    public bool IsDestroyed { get => PresenceAccessors.GetIsDestroyed(in _handle); set => PresenceAccessors.SetIsDestroyed(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting.ScriptRunPolicy Run { get => ScriptPolicyAccessors.GetRun(in _handle); set => ScriptPolicyAccessors.SetRun(in _handle, value); }
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting.ScriptTargetPolicy Target { get => ScriptPolicyAccessors.GetTarget(in _handle); set => ScriptPolicyAccessors.SetTarget(in _handle, value); }
    public bool IsDead => VitalsAccessors.Computed.IsDead(_handle);
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>.ReadOnly GetItems() => EquipmentAccessors.GetItems(in _handle);
    [Changes("Equipment.Field.Items")]
    public void SetItems(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry> value) => EquipmentAccessors.SetItems(in _handle, in value);
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry GetItems(int index) => EquipmentAccessors.GetItems(in _handle, index);
    [Changes("Equipment.Field.Items")]
    public void SetItems(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => EquipmentAccessors.SetItems(in _handle, index, in value);
    public bool ContainsItems(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => EquipmentAccessors.ContainsItems(in _handle, in value);
    [Changes("Equipment.Field.Items")]
    public void AddItems(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => EquipmentAccessors.AddItems(in _handle, in value);
    [Changes("Equipment.Field.Items")]
    public void InsertItems(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => EquipmentAccessors.InsertItems(in _handle, index, in value);
    [Changes("Equipment.Field.Items")]
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry RemoveAtItems(int index) => EquipmentAccessors.RemoveAtItems(in _handle, index);
    [Changes("Equipment.Field.Items")]
    public void ClearItems() => EquipmentAccessors.ClearItems(in _handle);
    public int ItemsCount => EquipmentAccessors.ItemsCount(in _handle);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry>.ReadOnly GetQueue() => AiIntentAccessors.GetQueue(in _handle);
    [Changes("AiIntent.Field.Queue")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetQueue(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry> value) => AiIntentAccessors.SetQueue(in _handle, in value);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry GetQueue(int index) => AiIntentAccessors.GetQueue(in _handle, index);
    [Changes("AiIntent.Field.Queue")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SetQueue(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) => AiIntentAccessors.SetQueue(in _handle, index, in value);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool ContainsQueue(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) => AiIntentAccessors.ContainsQueue(in _handle, in value);
    [Changes("AiIntent.Field.Queue")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AddQueue(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) => AiIntentAccessors.AddQueue(in _handle, in value);
    [Changes("AiIntent.Field.Queue")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void InsertQueue(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry value) => AiIntentAccessors.InsertQueue(in _handle, index, in value);
    [Changes("AiIntent.Field.Queue")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.AiIntentEntry RemoveAtQueue(int index) => AiIntentAccessors.RemoveAtQueue(in _handle, index);
    [Changes("AiIntent.Field.Queue")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearQueue() => AiIntentAccessors.ClearQueue(in _handle);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public int QueueCount => AiIntentAccessors.QueueCount(in _handle);

    public static implicit operator Character(Npc value) => new Character(value._handle);
    public static explicit operator Npc(Character value)
    {
        var handle = EntityHandle.Of(in value);

        if (!handle.Is<Npc>())
        {
            throw new InvalidCastException($"{handle} is not a {nameof(Npc)}.");
        }

        return new Npc(handle);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(NpcAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(NpcAccessors.Components, handler);
}
