using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.ECS;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using global::Ixdetro.Native.Container;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins
{
    [BraviLor.SDK.Attributes.ArchetypeMixin(Replication.Owner)]
    [ExplicitComponent(typeof(AnimationStateComponent))]
    [ExplicitCollection(nameof(AnimationState.Field.AnimActionSamples))]
    [ExplicitCollection(nameof(AnimationState.Field.GameplayTags))]
    [ExplicitCollection(nameof(AnimationState.Field.AnimTags))]
    [ExplicitCollection(nameof(AnimationState.Field.LastAnimTags))]
    [ExplicitCollection(nameof(AnimationState.Field.AttackingTags))]
    [ExplicitCollection(nameof(AnimationState.Field.BlockingTags))]
    [ExplicitCollection(nameof(AnimationState.Field.EquipUnequipTags))]
    [ExplicitCollection(nameof(AnimationState.Field.CastingRequestSamples))]
    [ExplicitCollection(nameof(AnimationState.Field.MeleeMontageSamples))]
    public readonly struct AnimationState : IArchetypeMixin, IArchetypeQueryable, IEntityShape
    {
        private readonly EntityHandle _handle;

        public bool InCombatStance
        {
            get => AnimationStateAccessors.GetInCombatStance(in _handle);
            set => AnimationStateAccessors.SetInCombatStance(in _handle, value);
        }

        public byte CurrentAnimAction
        {
            get => AnimationStateAccessors.GetCurrentAnimAction(in _handle);
            set => AnimationStateAccessors.SetCurrentAnimAction(in _handle, value);
        }

        public int ComboHitIndex
        {
            get => AnimationStateAccessors.GetComboHitIndex(in _handle);
            set => AnimationStateAccessors.SetComboHitIndex(in _handle, value);
        }

        public bool WeaponDrawn
        {
            get => AnimationStateAccessors.GetWeaponDrawn(in _handle);
            set => AnimationStateAccessors.SetWeaponDrawn(in _handle, value);
        }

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

        public bool WantsToRun
        {
            get => AnimationStateAccessors.GetWantsToRun(in _handle);
            set => AnimationStateAccessors.SetWantsToRun(in _handle, value);
        }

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

        public bool IsMoving
        {
            get => AnimationStateAccessors.GetIsMoving(in _handle);
            set => AnimationStateAccessors.SetIsMoving(in _handle, value);
        }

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

        public bool CanFootLock
        {
            get => AnimationStateAccessors.GetCanFootLock(in _handle);
            set => AnimationStateAccessors.SetCanFootLock(in _handle, value);
        }

        public bool AttackingRequest
        {
            get => AnimationStateAccessors.GetAttackingRequest(in _handle);
            set => AnimationStateAccessors.SetAttackingRequest(in _handle, value);
        }

        public bool CastingRequest
        {
            get => AnimationStateAccessors.GetCastingRequest(in _handle);
            set => AnimationStateAccessors.SetCastingRequest(in _handle, value);
        }

        public bool RecoilingRequest
        {
            get => AnimationStateAccessors.GetRecoilingRequest(in _handle);
            set => AnimationStateAccessors.SetRecoilingRequest(in _handle, value);
        }

        public bool DodgingRequest
        {
            get => AnimationStateAccessors.GetDodgingRequest(in _handle);
            set => AnimationStateAccessors.SetDodgingRequest(in _handle, value);
        }

        public bool AnimIsStaggered
        {
            get => AnimationStateAccessors.GetAnimIsStaggered(in _handle);
            set => AnimationStateAccessors.SetAnimIsStaggered(in _handle, value);
        }

        public bool CanExitBlock
        {
            get => AnimationStateAccessors.GetCanExitBlock(in _handle);
            set => AnimationStateAccessors.SetCanExitBlock(in _handle, value);
        }

        public bool CanExitAttack
        {
            get => AnimationStateAccessors.GetCanExitAttack(in _handle);
            set => AnimationStateAccessors.SetCanExitAttack(in _handle, value);
        }

        public bool IsUsingFullBody
        {
            get => AnimationStateAccessors.GetIsUsingFullBody(in _handle);
            set => AnimationStateAccessors.SetIsUsingFullBody(in _handle, value);
        }

        public bool ForceExitEquip
        {
            get => AnimationStateAccessors.GetForceExitEquip(in _handle);
            set => AnimationStateAccessors.SetForceExitEquip(in _handle, value);
        }

        public NativeString256 SpellCastAnimLayerClassName
        {
            get => AnimationStateAccessors.GetSpellCastAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetSpellCastAnimLayerClassName(in _handle, value);
        }

        public NativeString256 BlockAnimLayerClassName
        {
            get => AnimationStateAccessors.GetBlockAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetBlockAnimLayerClassName(in _handle, value);
        }

        public NativeString256 RecoilAnimLayerClassName
        {
            get => AnimationStateAccessors.GetRecoilAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetRecoilAnimLayerClassName(in _handle, value);
        }

        public NativeString256 StaggerAnimLayerClassName
        {
            get => AnimationStateAccessors.GetStaggerAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetStaggerAnimLayerClassName(in _handle, value);
        }

        public NativeString256 DodgeAnimLayerClassName
        {
            get => AnimationStateAccessors.GetDodgeAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetDodgeAnimLayerClassName(in _handle, value);
        }

        public NativeString256 GetUpAnimLayerClassName
        {
            get => AnimationStateAccessors.GetGetUpAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetGetUpAnimLayerClassName(in _handle, value);
        }

        public NativeString256 InAirAnimLayerClassName
        {
            get => AnimationStateAccessors.GetInAirAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetInAirAnimLayerClassName(in _handle, value);
        }

        public NativeString256 TorchAnimLayerClassName
        {
            get => AnimationStateAccessors.GetTorchAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetTorchAnimLayerClassName(in _handle, value);
        }

        public NativeString256 ShieldHandPoseAnimLayerClassName
        {
            get => AnimationStateAccessors.GetShieldHandPoseAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetShieldHandPoseAnimLayerClassName(in _handle, value);
        }

        public bool HasMeleeWeapon
        {
            get => AnimationStateAccessors.GetHasMeleeWeapon(in _handle);
            set => AnimationStateAccessors.SetHasMeleeWeapon(in _handle, value);
        }

        public NativeString256 MeleeSequenceName
        {
            get => AnimationStateAccessors.GetMeleeSequenceName(in _handle);
            set => AnimationStateAccessors.SetMeleeSequenceName(in _handle, value);
        }

        public float MeleePlayRate
        {
            get => AnimationStateAccessors.GetMeleePlayRate(in _handle);
            set => AnimationStateAccessors.SetMeleePlayRate(in _handle, value);
        }

        public NativeString256 MontageName
        {
            get => AnimationStateAccessors.GetMontageName(in _handle);
            set => AnimationStateAccessors.SetMontageName(in _handle, value);
        }

        public float MontagePosition
        {
            get => AnimationStateAccessors.GetMontagePosition(in _handle);
            set => AnimationStateAccessors.SetMontagePosition(in _handle, value);
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public AnimationState(EntityHandle handle)
        {
            _handle = handle;
        }

        EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

        EntityHandle IEntityShape.Handle => _handle;

        ComponentSet IArchetypeQueryable.Components => AnimationStateAccessors.Components;
            public AnimationState Keep() => this;

            public NativeList<SequencedSample>.ReadOnly GetAnimActionSamples() =>
                AnimationStateAccessors.GetAnimActionSamples(in _handle);

            [Changes("AnimationState.Field.AnimActionSamples")]
            public void SetAnimActionSamples(in NativeList<SequencedSample> value) =>
                AnimationStateAccessors.SetAnimActionSamples(in _handle, in value);

            public SequencedSample GetAnimActionSamples(int index) =>
                AnimationStateAccessors.GetAnimActionSamples(in _handle, index);

            [Changes("AnimationState.Field.AnimActionSamples")]
            public void SetAnimActionSamples(int index, in SequencedSample value) =>
                AnimationStateAccessors.SetAnimActionSamples(in _handle, index, in value);

            public bool ContainsAnimActionSamples(in SequencedSample value) =>
                AnimationStateAccessors.ContainsAnimActionSamples(in _handle, in value);

            [Changes("AnimationState.Field.AnimActionSamples")]
            public void AddAnimActionSamples(in SequencedSample value) =>
                AnimationStateAccessors.AddAnimActionSamples(in _handle, in value);

            [Changes("AnimationState.Field.AnimActionSamples")]
            public void InsertAnimActionSamples(int index, in SequencedSample value) =>
                AnimationStateAccessors.InsertAnimActionSamples(in _handle, index, in value);

            [Changes("AnimationState.Field.AnimActionSamples")]
            public SequencedSample RemoveAtAnimActionSamples(int index) =>
                AnimationStateAccessors.RemoveAtAnimActionSamples(in _handle, index);

            [Changes("AnimationState.Field.AnimActionSamples")]
            public void ClearAnimActionSamples() =>
                AnimationStateAccessors.ClearAnimActionSamples(in _handle);
            public NativeList<NativeString256>.ReadOnly GetGameplayTags() =>
                AnimationStateAccessors.GetGameplayTags(in _handle);

            [Changes("AnimationState.Field.GameplayTags")]
            public void SetGameplayTags(in NativeList<NativeString256> value) =>
                AnimationStateAccessors.SetGameplayTags(in _handle, in value);

            public NativeString256 GetGameplayTags(int index) =>
                AnimationStateAccessors.GetGameplayTags(in _handle, index);

            [Changes("AnimationState.Field.GameplayTags")]
            public void SetGameplayTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.SetGameplayTags(in _handle, index, in value);

            public bool ContainsGameplayTags(in NativeString256 value) =>
                AnimationStateAccessors.ContainsGameplayTags(in _handle, in value);

            [Changes("AnimationState.Field.GameplayTags")]
            public void AddGameplayTags(in NativeString256 value) =>
                AnimationStateAccessors.AddGameplayTags(in _handle, in value);

            [Changes("AnimationState.Field.GameplayTags")]
            public void InsertGameplayTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.InsertGameplayTags(in _handle, index, in value);

            [Changes("AnimationState.Field.GameplayTags")]
            public NativeString256 RemoveAtGameplayTags(int index) =>
                AnimationStateAccessors.RemoveAtGameplayTags(in _handle, index);

            [Changes("AnimationState.Field.GameplayTags")]
            public void ClearGameplayTags() =>
                AnimationStateAccessors.ClearGameplayTags(in _handle);
            public NativeList<NativeString256>.ReadOnly GetAnimTags() =>
                AnimationStateAccessors.GetAnimTags(in _handle);

            [Changes("AnimationState.Field.AnimTags")]
            public void SetAnimTags(in NativeList<NativeString256> value) =>
                AnimationStateAccessors.SetAnimTags(in _handle, in value);

            public NativeString256 GetAnimTags(int index) =>
                AnimationStateAccessors.GetAnimTags(in _handle, index);

            [Changes("AnimationState.Field.AnimTags")]
            public void SetAnimTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.SetAnimTags(in _handle, index, in value);

            public bool ContainsAnimTags(in NativeString256 value) =>
                AnimationStateAccessors.ContainsAnimTags(in _handle, in value);

            [Changes("AnimationState.Field.AnimTags")]
            public void AddAnimTags(in NativeString256 value) =>
                AnimationStateAccessors.AddAnimTags(in _handle, in value);

            [Changes("AnimationState.Field.AnimTags")]
            public void InsertAnimTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.InsertAnimTags(in _handle, index, in value);

            [Changes("AnimationState.Field.AnimTags")]
            public NativeString256 RemoveAtAnimTags(int index) =>
                AnimationStateAccessors.RemoveAtAnimTags(in _handle, index);

            [Changes("AnimationState.Field.AnimTags")]
            public void ClearAnimTags() =>
                AnimationStateAccessors.ClearAnimTags(in _handle);
            public NativeList<NativeString256>.ReadOnly GetLastAnimTags() =>
                AnimationStateAccessors.GetLastAnimTags(in _handle);

            [Changes("AnimationState.Field.LastAnimTags")]
            public void SetLastAnimTags(in NativeList<NativeString256> value) =>
                AnimationStateAccessors.SetLastAnimTags(in _handle, in value);

            public NativeString256 GetLastAnimTags(int index) =>
                AnimationStateAccessors.GetLastAnimTags(in _handle, index);

            [Changes("AnimationState.Field.LastAnimTags")]
            public void SetLastAnimTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);

            public bool ContainsLastAnimTags(in NativeString256 value) =>
                AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);

            [Changes("AnimationState.Field.LastAnimTags")]
            public void AddLastAnimTags(in NativeString256 value) =>
                AnimationStateAccessors.AddLastAnimTags(in _handle, in value);

            [Changes("AnimationState.Field.LastAnimTags")]
            public void InsertLastAnimTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);

            [Changes("AnimationState.Field.LastAnimTags")]
            public NativeString256 RemoveAtLastAnimTags(int index) =>
                AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);

            [Changes("AnimationState.Field.LastAnimTags")]
            public void ClearLastAnimTags() =>
                AnimationStateAccessors.ClearLastAnimTags(in _handle);
            public NativeList<NativeString256>.ReadOnly GetAttackingTags() =>
                AnimationStateAccessors.GetAttackingTags(in _handle);

            [Changes("AnimationState.Field.AttackingTags")]
            public void SetAttackingTags(in NativeList<NativeString256> value) =>
                AnimationStateAccessors.SetAttackingTags(in _handle, in value);

            public NativeString256 GetAttackingTags(int index) =>
                AnimationStateAccessors.GetAttackingTags(in _handle, index);

            [Changes("AnimationState.Field.AttackingTags")]
            public void SetAttackingTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.SetAttackingTags(in _handle, index, in value);

            public bool ContainsAttackingTags(in NativeString256 value) =>
                AnimationStateAccessors.ContainsAttackingTags(in _handle, in value);

            [Changes("AnimationState.Field.AttackingTags")]
            public void AddAttackingTags(in NativeString256 value) =>
                AnimationStateAccessors.AddAttackingTags(in _handle, in value);

            [Changes("AnimationState.Field.AttackingTags")]
            public void InsertAttackingTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.InsertAttackingTags(in _handle, index, in value);

            [Changes("AnimationState.Field.AttackingTags")]
            public NativeString256 RemoveAtAttackingTags(int index) =>
                AnimationStateAccessors.RemoveAtAttackingTags(in _handle, index);

            [Changes("AnimationState.Field.AttackingTags")]
            public void ClearAttackingTags() =>
                AnimationStateAccessors.ClearAttackingTags(in _handle);
            public NativeList<NativeString256>.ReadOnly GetBlockingTags() =>
                AnimationStateAccessors.GetBlockingTags(in _handle);

            [Changes("AnimationState.Field.BlockingTags")]
            public void SetBlockingTags(in NativeList<NativeString256> value) =>
                AnimationStateAccessors.SetBlockingTags(in _handle, in value);

            public NativeString256 GetBlockingTags(int index) =>
                AnimationStateAccessors.GetBlockingTags(in _handle, index);

            [Changes("AnimationState.Field.BlockingTags")]
            public void SetBlockingTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.SetBlockingTags(in _handle, index, in value);

            public bool ContainsBlockingTags(in NativeString256 value) =>
                AnimationStateAccessors.ContainsBlockingTags(in _handle, in value);

            [Changes("AnimationState.Field.BlockingTags")]
            public void AddBlockingTags(in NativeString256 value) =>
                AnimationStateAccessors.AddBlockingTags(in _handle, in value);

            [Changes("AnimationState.Field.BlockingTags")]
            public void InsertBlockingTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.InsertBlockingTags(in _handle, index, in value);

            [Changes("AnimationState.Field.BlockingTags")]
            public NativeString256 RemoveAtBlockingTags(int index) =>
                AnimationStateAccessors.RemoveAtBlockingTags(in _handle, index);

            [Changes("AnimationState.Field.BlockingTags")]
            public void ClearBlockingTags() =>
                AnimationStateAccessors.ClearBlockingTags(in _handle);
            public NativeList<NativeString256>.ReadOnly GetEquipUnequipTags() =>
                AnimationStateAccessors.GetEquipUnequipTags(in _handle);

            [Changes("AnimationState.Field.EquipUnequipTags")]
            public void SetEquipUnequipTags(in NativeList<NativeString256> value) =>
                AnimationStateAccessors.SetEquipUnequipTags(in _handle, in value);

            public NativeString256 GetEquipUnequipTags(int index) =>
                AnimationStateAccessors.GetEquipUnequipTags(in _handle, index);

            [Changes("AnimationState.Field.EquipUnequipTags")]
            public void SetEquipUnequipTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.SetEquipUnequipTags(in _handle, index, in value);

            public bool ContainsEquipUnequipTags(in NativeString256 value) =>
                AnimationStateAccessors.ContainsEquipUnequipTags(in _handle, in value);

            [Changes("AnimationState.Field.EquipUnequipTags")]
            public void AddEquipUnequipTags(in NativeString256 value) =>
                AnimationStateAccessors.AddEquipUnequipTags(in _handle, in value);

            [Changes("AnimationState.Field.EquipUnequipTags")]
            public void InsertEquipUnequipTags(int index, in NativeString256 value) =>
                AnimationStateAccessors.InsertEquipUnequipTags(in _handle, index, in value);

            [Changes("AnimationState.Field.EquipUnequipTags")]
            public NativeString256 RemoveAtEquipUnequipTags(int index) =>
                AnimationStateAccessors.RemoveAtEquipUnequipTags(in _handle, index);

            [Changes("AnimationState.Field.EquipUnequipTags")]
            public void ClearEquipUnequipTags() =>
                AnimationStateAccessors.ClearEquipUnequipTags(in _handle);
            public NativeList<SequencedSample>.ReadOnly GetCastingRequestSamples() =>
                AnimationStateAccessors.GetCastingRequestSamples(in _handle);

            [Changes("AnimationState.Field.CastingRequestSamples")]
            public void SetCastingRequestSamples(in NativeList<SequencedSample> value) =>
                AnimationStateAccessors.SetCastingRequestSamples(in _handle, in value);

            public SequencedSample GetCastingRequestSamples(int index) =>
                AnimationStateAccessors.GetCastingRequestSamples(in _handle, index);

            [Changes("AnimationState.Field.CastingRequestSamples")]
            public void SetCastingRequestSamples(int index, in SequencedSample value) =>
                AnimationStateAccessors.SetCastingRequestSamples(in _handle, index, in value);

            public bool ContainsCastingRequestSamples(in SequencedSample value) =>
                AnimationStateAccessors.ContainsCastingRequestSamples(in _handle, in value);

            [Changes("AnimationState.Field.CastingRequestSamples")]
            public void AddCastingRequestSamples(in SequencedSample value) =>
                AnimationStateAccessors.AddCastingRequestSamples(in _handle, in value);

            [Changes("AnimationState.Field.CastingRequestSamples")]
            public void InsertCastingRequestSamples(int index, in SequencedSample value) =>
                AnimationStateAccessors.InsertCastingRequestSamples(in _handle, index, in value);

            [Changes("AnimationState.Field.CastingRequestSamples")]
            public SequencedSample RemoveAtCastingRequestSamples(int index) =>
                AnimationStateAccessors.RemoveAtCastingRequestSamples(in _handle, index);

            [Changes("AnimationState.Field.CastingRequestSamples")]
            public void ClearCastingRequestSamples() =>
                AnimationStateAccessors.ClearCastingRequestSamples(in _handle);
            public NativeList<SequencedSample>.ReadOnly GetMeleeMontageSamples() =>
                AnimationStateAccessors.GetMeleeMontageSamples(in _handle);

            [Changes("AnimationState.Field.MeleeMontageSamples")]
            public void SetMeleeMontageSamples(in NativeList<SequencedSample> value) =>
                AnimationStateAccessors.SetMeleeMontageSamples(in _handle, in value);

            public SequencedSample GetMeleeMontageSamples(int index) =>
                AnimationStateAccessors.GetMeleeMontageSamples(in _handle, index);

            [Changes("AnimationState.Field.MeleeMontageSamples")]
            public void SetMeleeMontageSamples(int index, in SequencedSample value) =>
                AnimationStateAccessors.SetMeleeMontageSamples(in _handle, index, in value);

            public bool ContainsMeleeMontageSamples(in SequencedSample value) =>
                AnimationStateAccessors.ContainsMeleeMontageSamples(in _handle, in value);

            [Changes("AnimationState.Field.MeleeMontageSamples")]
            public void AddMeleeMontageSamples(in SequencedSample value) =>
                AnimationStateAccessors.AddMeleeMontageSamples(in _handle, in value);

            [Changes("AnimationState.Field.MeleeMontageSamples")]
            public void InsertMeleeMontageSamples(int index, in SequencedSample value) =>
                AnimationStateAccessors.InsertMeleeMontageSamples(in _handle, index, in value);

            [Changes("AnimationState.Field.MeleeMontageSamples")]
            public SequencedSample RemoveAtMeleeMontageSamples(int index) =>
                AnimationStateAccessors.RemoveAtMeleeMontageSamples(in _handle, index);

            [Changes("AnimationState.Field.MeleeMontageSamples")]
            public void ClearMeleeMontageSamples() =>
                AnimationStateAccessors.ClearMeleeMontageSamples(in _handle);

        public int AnimActionSamplesCount => AnimationStateAccessors.AnimActionSamplesCount(in _handle);

        public int GameplayTagsCount => AnimationStateAccessors.GameplayTagsCount(in _handle);

        public int AnimTagsCount => AnimationStateAccessors.AnimTagsCount(in _handle);

        public int LastAnimTagsCount => AnimationStateAccessors.LastAnimTagsCount(in _handle);

        public int AttackingTagsCount => AnimationStateAccessors.AttackingTagsCount(in _handle);

        public int BlockingTagsCount => AnimationStateAccessors.BlockingTagsCount(in _handle);

        public int EquipUnequipTagsCount => AnimationStateAccessors.EquipUnequipTagsCount(in _handle);

        public int CastingRequestSamplesCount => AnimationStateAccessors.CastingRequestSamplesCount(in _handle);

        public int MeleeMontageSamplesCount => AnimationStateAccessors.MeleeMontageSamplesCount(in _handle);

        

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveCreated(EntityHandler handler) =>
            CreateHandlerRegistry.Observe(AnimationStateAccessors.Components, handler);

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveDeleted(EntityHandler handler) =>
            DeleteHandlerRegistry.Observe(AnimationStateAccessors.Components, handler);

	    public static class Field
	    {
	        public static Shape<AnimationState> All { get; } = Shape.Of<AnimationState, AnimationStateComponent>();
            public static Value<AnimationState, bool> InCombatStance { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.InCombatStance);
            public static Value<AnimationState, byte> CurrentAnimAction { get; } = Value.Of<AnimationState, AnimationStateComponent, byte>(AnimationStateComponent.Fields.CurrentAnimAction);
            public static Value<AnimationState, int> ComboHitIndex { get; } = Value.Of<AnimationState, AnimationStateComponent, int>(AnimationStateComponent.Fields.ComboHitIndex);
            public static Value<AnimationState, bool> WeaponDrawn { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.WeaponDrawn);
            public static Value<AnimationState, bool> CompWeaponDrawn { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.CompWeaponDrawn);
            public static Value<AnimationState, CharacterStateFlags> CharacterStateFlags { get; } = Value.Of<AnimationState, AnimationStateComponent, CharacterStateFlags>(AnimationStateComponent.Fields.CharacterStateFlags);
            public static Value<AnimationState, bool> WantsToRun { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.WantsToRun);
            public static Value<AnimationState, bool> UseControllerRotationYaw { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.UseControllerRotationYaw);
            public static Value<AnimationState, bool> UseRotationSpeedCurve { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.UseRotationSpeedCurve);
            public static Value<AnimationState, bool> OrientRotationToMovement { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.OrientRotationToMovement);
            public static Value<AnimationState, bool> UseControllerDesiredRotation { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.UseControllerDesiredRotation);
            public static Value<AnimationState, NativeString256> CurrentGait { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.CurrentGait);
            public static Value<AnimationState, bool> IsMoving { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.IsMoving);
            public static Value<AnimationState, bool> CanUseOrientationWarping { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanUseOrientationWarping);
            public static Value<AnimationState, bool> IsStartCompleted { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.IsStartCompleted);
            public static Value<AnimationState, bool> CanFootLock { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanFootLock);
            public static Value<AnimationState, bool> AttackingRequest { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.AttackingRequest);
            public static Value<AnimationState, bool> CastingRequest { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.CastingRequest);
            public static Value<AnimationState, bool> RecoilingRequest { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.RecoilingRequest);
            public static Value<AnimationState, bool> DodgingRequest { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.DodgingRequest);
            public static Value<AnimationState, bool> AnimIsStaggered { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.AnimIsStaggered);
            public static Value<AnimationState, bool> CanExitBlock { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanExitBlock);
            public static Value<AnimationState, bool> CanExitAttack { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.CanExitAttack);
            public static Value<AnimationState, bool> IsUsingFullBody { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.IsUsingFullBody);
            public static Value<AnimationState, bool> ForceExitEquip { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.ForceExitEquip);
            public static Value<AnimationState, NativeString256> SpellCastAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.SpellCastAnimLayerClassName);
            public static Value<AnimationState, NativeString256> BlockAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.BlockAnimLayerClassName);
            public static Value<AnimationState, NativeString256> RecoilAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.RecoilAnimLayerClassName);
            public static Value<AnimationState, NativeString256> StaggerAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.StaggerAnimLayerClassName);
            public static Value<AnimationState, NativeString256> DodgeAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.DodgeAnimLayerClassName);
            public static Value<AnimationState, NativeString256> GetUpAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.GetUpAnimLayerClassName);
            public static Value<AnimationState, NativeString256> InAirAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.InAirAnimLayerClassName);
            public static Value<AnimationState, NativeString256> TorchAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.TorchAnimLayerClassName);
            public static Value<AnimationState, NativeString256> ShieldHandPoseAnimLayerClassName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.ShieldHandPoseAnimLayerClassName);
            public static Value<AnimationState, bool> HasMeleeWeapon { get; } = Value.Of<AnimationState, AnimationStateComponent, bool>(AnimationStateComponent.Fields.HasMeleeWeapon);
            public static Value<AnimationState, NativeString256> MeleeSequenceName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.MeleeSequenceName);
            public static Value<AnimationState, float> MeleePlayRate { get; } = Value.Of<AnimationState, AnimationStateComponent, float>(AnimationStateComponent.Fields.MeleePlayRate);
            public static Value<AnimationState, NativeString256> MontageName { get; } = Value.Of<AnimationState, AnimationStateComponent, NativeString256>(AnimationStateComponent.Fields.MontageName);
            public static Value<AnimationState, float> MontagePosition { get; } = Value.Of<AnimationState, AnimationStateComponent, float>(AnimationStateComponent.Fields.MontagePosition);
            public static Collection<AnimationState, AnimationStateAnimActionSamples> AnimActionSamples { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<SequencedSample>, AnimationStateAnimActionSamples>(AnimationStateComponent.Fields.AnimActionSamples, new CollectionAccess<AnimationStateAnimActionSamples>(static (in EntityHandle handle) => new AnimationStateAnimActionSamples(in handle)));
            public static Collection<AnimationState, AnimationStateGameplayTags> GameplayTags { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<NativeString256>, AnimationStateGameplayTags>(AnimationStateComponent.Fields.GameplayTags, new CollectionAccess<AnimationStateGameplayTags>(static (in EntityHandle handle) => new AnimationStateGameplayTags(in handle)));
            public static Collection<AnimationState, AnimationStateAnimTags> AnimTags { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<NativeString256>, AnimationStateAnimTags>(AnimationStateComponent.Fields.AnimTags, new CollectionAccess<AnimationStateAnimTags>(static (in EntityHandle handle) => new AnimationStateAnimTags(in handle)));
            public static Collection<AnimationState, AnimationStateLastAnimTags> LastAnimTags { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<NativeString256>, AnimationStateLastAnimTags>(AnimationStateComponent.Fields.LastAnimTags, new CollectionAccess<AnimationStateLastAnimTags>(static (in EntityHandle handle) => new AnimationStateLastAnimTags(in handle)));
            public static Collection<AnimationState, AnimationStateAttackingTags> AttackingTags { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<NativeString256>, AnimationStateAttackingTags>(AnimationStateComponent.Fields.AttackingTags, new CollectionAccess<AnimationStateAttackingTags>(static (in EntityHandle handle) => new AnimationStateAttackingTags(in handle)));
            public static Collection<AnimationState, AnimationStateBlockingTags> BlockingTags { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<NativeString256>, AnimationStateBlockingTags>(AnimationStateComponent.Fields.BlockingTags, new CollectionAccess<AnimationStateBlockingTags>(static (in EntityHandle handle) => new AnimationStateBlockingTags(in handle)));
            public static Collection<AnimationState, AnimationStateEquipUnequipTags> EquipUnequipTags { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<NativeString256>, AnimationStateEquipUnequipTags>(AnimationStateComponent.Fields.EquipUnequipTags, new CollectionAccess<AnimationStateEquipUnequipTags>(static (in EntityHandle handle) => new AnimationStateEquipUnequipTags(in handle)));
            public static Collection<AnimationState, AnimationStateCastingRequestSamples> CastingRequestSamples { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<SequencedSample>, AnimationStateCastingRequestSamples>(AnimationStateComponent.Fields.CastingRequestSamples, new CollectionAccess<AnimationStateCastingRequestSamples>(static (in EntityHandle handle) => new AnimationStateCastingRequestSamples(in handle)));
            public static Collection<AnimationState, AnimationStateMeleeMontageSamples> MeleeMontageSamples { get; } = Collection.Of<AnimationState, AnimationStateComponent, NativeList<SequencedSample>, AnimationStateMeleeMontageSamples>(AnimationStateComponent.Fields.MeleeMontageSamples, new CollectionAccess<AnimationStateMeleeMontageSamples>(static (in EntityHandle handle) => new AnimationStateMeleeMontageSamples(in handle)));
        }
    }
}
