using System;
using System.Numerics;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    /// <summary>
    /// Extends AnimationState
    /// </summary>
    [ExplicitComponent(typeof(AnimationStateComponent))]
    [ExplicitCollection("AnimActionSamples")]
    [ExplicitCollection("GameplayTags")]
    [ExplicitCollection("AnimTags")]
    [ExplicitCollection("LastAnimTags")]
    [ExplicitCollection("AttackingTags")]
    [ExplicitCollection("BlockingTags")]
    [ExplicitCollection("EquipUnequipTags")]
    [ExplicitCollection("CastingRequestSamples")]
    [ExplicitCollection("MeleeMontageSamples")]
    [ArchetypeMixin(Replication.Both)]
    public readonly struct AnimationState : IArchetypeMixin, IArchetypeQueryable, IEntityShape
    {
        private readonly EntityHandle _handle;
        
        public static class Field
        {
            /// <summary>Access the whole <see cref="AnimationState"/> component.</summary>
            public static Shape<AnimationState> All { get; }
                = Shape.Of<AnimationState, AnimationStateComponent>();
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> InCombatStance { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.InCombatStance);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Byte> CurrentAnimAction { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Byte>(AnimationStateComponent.Fields.CurrentAnimAction);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Int32> ComboHitIndex { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Int32>(AnimationStateComponent.Fields.ComboHitIndex);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> WeaponDrawn { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.WeaponDrawn);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> CompWeaponDrawn { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.CompWeaponDrawn);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterStateFlags> CharacterStateFlags { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterStateFlags>(AnimationStateComponent.Fields.CharacterStateFlags);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> WantsToRun { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.WantsToRun);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> UseControllerRotationYaw { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.UseControllerRotationYaw);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> UseRotationSpeedCurve { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.UseRotationSpeedCurve);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> OrientRotationToMovement { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.OrientRotationToMovement);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> UseControllerDesiredRotation { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.UseControllerDesiredRotation);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> CurrentGait { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.CurrentGait);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> IsMoving { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.IsMoving);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> CanUseOrientationWarping { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.CanUseOrientationWarping);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> IsStartCompleted { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.IsStartCompleted);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> CanFootLock { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.CanFootLock);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> AttackingRequest { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.AttackingRequest);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> CastingRequest { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.CastingRequest);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> RecoilingRequest { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.RecoilingRequest);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> DodgingRequest { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.DodgingRequest);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> AnimIsStaggered { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.AnimIsStaggered);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> CanExitBlock { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.CanExitBlock);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> CanExitAttack { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.CanExitAttack);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> IsUsingFullBody { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.IsUsingFullBody);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> ForceExitEquip { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.ForceExitEquip);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> SpellCastAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.SpellCastAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> BlockAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.BlockAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> RecoilAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.RecoilAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> StaggerAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.StaggerAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> DodgeAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.DodgeAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> GetUpAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.GetUpAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> InAirAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.InAirAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> TorchAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.TorchAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> ShieldHandPoseAnimLayerClassName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.ShieldHandPoseAnimLayerClassName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Boolean> HasMeleeWeapon { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Boolean>(AnimationStateComponent.Fields.HasMeleeWeapon);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> MeleeSequenceName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.MeleeSequenceName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Single> MeleePlayRate { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Single>(AnimationStateComponent.Fields.MeleePlayRate);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::BraviLor.Native.Container.NativeString256> MontageName { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::BraviLor.Native.Container.NativeString256>(AnimationStateComponent.Fields.MontageName);
        
            public static global::BraviLor.SDK.Archetypes.Access.Value<AnimationState, global::System.Single> MontagePosition { get; }
                = Value.Of<AnimationState, AnimationStateComponent, global::System.Single>(AnimationStateComponent.Fields.MontagePosition);
        
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateAnimActionSamples> AnimActionSamples { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>,
                    AnimationStateAnimActionSamples
                >(
                    AnimationStateComponent.Fields.AnimActionSamples,
                    new CollectionAccess<AnimationStateAnimActionSamples>(static (in EntityHandle handle) => new AnimationStateAnimActionSamples(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateGameplayTags> GameplayTags { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Native.Container.NativeString256>,
                    AnimationStateGameplayTags
                >(
                    AnimationStateComponent.Fields.GameplayTags,
                    new CollectionAccess<AnimationStateGameplayTags>(static (in EntityHandle handle) => new AnimationStateGameplayTags(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateAnimTags> AnimTags { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Native.Container.NativeString256>,
                    AnimationStateAnimTags
                >(
                    AnimationStateComponent.Fields.AnimTags,
                    new CollectionAccess<AnimationStateAnimTags>(static (in EntityHandle handle) => new AnimationStateAnimTags(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateLastAnimTags> LastAnimTags { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Native.Container.NativeString256>,
                    AnimationStateLastAnimTags
                >(
                    AnimationStateComponent.Fields.LastAnimTags,
                    new CollectionAccess<AnimationStateLastAnimTags>(static (in EntityHandle handle) => new AnimationStateLastAnimTags(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateAttackingTags> AttackingTags { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Native.Container.NativeString256>,
                    AnimationStateAttackingTags
                >(
                    AnimationStateComponent.Fields.AttackingTags,
                    new CollectionAccess<AnimationStateAttackingTags>(static (in EntityHandle handle) => new AnimationStateAttackingTags(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateBlockingTags> BlockingTags { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Native.Container.NativeString256>,
                    AnimationStateBlockingTags
                >(
                    AnimationStateComponent.Fields.BlockingTags,
                    new CollectionAccess<AnimationStateBlockingTags>(static (in EntityHandle handle) => new AnimationStateBlockingTags(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateEquipUnequipTags> EquipUnequipTags { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Native.Container.NativeString256>,
                    AnimationStateEquipUnequipTags
                >(
                    AnimationStateComponent.Fields.EquipUnequipTags,
                    new CollectionAccess<AnimationStateEquipUnequipTags>(static (in EntityHandle handle) => new AnimationStateEquipUnequipTags(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateCastingRequestSamples> CastingRequestSamples { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>,
                    AnimationStateCastingRequestSamples
                >(
                    AnimationStateComponent.Fields.CastingRequestSamples,
                    new CollectionAccess<AnimationStateCastingRequestSamples>(static (in EntityHandle handle) => new AnimationStateCastingRequestSamples(in handle))
                );
            public static global::BraviLor.SDK.Archetypes.Access.Collection<AnimationState, AnimationStateMeleeMontageSamples> MeleeMontageSamples { get; }
                = Collection.Of<
                    AnimationState,
                    AnimationStateComponent,
                    global::BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>,
                    AnimationStateMeleeMontageSamples
                >(
                    AnimationStateComponent.Fields.MeleeMontageSamples,
                    new CollectionAccess<AnimationStateMeleeMontageSamples>(static (in EntityHandle handle) => new AnimationStateMeleeMontageSamples(in handle))
                );
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public AnimationState(EntityHandle handle)
        {
            _handle = handle;
        }
        
        EntityHandle IArchetypeQueryable.Handle
        {
            get => _handle;
            init => _handle = value;
        }
        
        EntityHandle IEntityShape.Handle => _handle;
        ComponentSet IArchetypeQueryable.Components => AnimationStateAccessors.Components;
        /// <summary>
        /// Don't let a handle be cached or passed in a collection, instead call Keep() to make a
        /// passable copy and possibly find the unpassable handle in a predefined home (stage or
        /// entity).
        /// </summary>
        public AnimationState Keep() => this;
        
        public global::System.Boolean InCombatStance
        {
            get => AnimationStateAccessors.GetInCombatStance(in _handle);
            set => AnimationStateAccessors.SetInCombatStance(in _handle, value);
        }
        public global::System.Byte CurrentAnimAction
        {
            get => AnimationStateAccessors.GetCurrentAnimAction(in _handle);
            set => AnimationStateAccessors.SetCurrentAnimAction(in _handle, value);
        }
        public global::System.Int32 ComboHitIndex
        {
            get => AnimationStateAccessors.GetComboHitIndex(in _handle);
            set => AnimationStateAccessors.SetComboHitIndex(in _handle, value);
        }
        public global::System.Boolean WeaponDrawn
        {
            get => AnimationStateAccessors.GetWeaponDrawn(in _handle);
            set => AnimationStateAccessors.SetWeaponDrawn(in _handle, value);
        }
        public global::System.Boolean CompWeaponDrawn
        {
            get => AnimationStateAccessors.GetCompWeaponDrawn(in _handle);
            set => AnimationStateAccessors.SetCompWeaponDrawn(in _handle, value);
        }
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterStateFlags CharacterStateFlags
        {
            get => AnimationStateAccessors.GetCharacterStateFlags(in _handle);
            set => AnimationStateAccessors.SetCharacterStateFlags(in _handle, value);
        }
        public global::System.Boolean WantsToRun
        {
            get => AnimationStateAccessors.GetWantsToRun(in _handle);
            set => AnimationStateAccessors.SetWantsToRun(in _handle, value);
        }
        public global::System.Boolean UseControllerRotationYaw
        {
            get => AnimationStateAccessors.GetUseControllerRotationYaw(in _handle);
            set => AnimationStateAccessors.SetUseControllerRotationYaw(in _handle, value);
        }
        public global::System.Boolean UseRotationSpeedCurve
        {
            get => AnimationStateAccessors.GetUseRotationSpeedCurve(in _handle);
            set => AnimationStateAccessors.SetUseRotationSpeedCurve(in _handle, value);
        }
        public global::System.Boolean OrientRotationToMovement
        {
            get => AnimationStateAccessors.GetOrientRotationToMovement(in _handle);
            set => AnimationStateAccessors.SetOrientRotationToMovement(in _handle, value);
        }
        public global::System.Boolean UseControllerDesiredRotation
        {
            get => AnimationStateAccessors.GetUseControllerDesiredRotation(in _handle);
            set => AnimationStateAccessors.SetUseControllerDesiredRotation(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 CurrentGait
        {
            get => AnimationStateAccessors.GetCurrentGait(in _handle);
            set => AnimationStateAccessors.SetCurrentGait(in _handle, value);
        }
        public global::System.Boolean IsMoving
        {
            get => AnimationStateAccessors.GetIsMoving(in _handle);
            set => AnimationStateAccessors.SetIsMoving(in _handle, value);
        }
        public global::System.Boolean CanUseOrientationWarping
        {
            get => AnimationStateAccessors.GetCanUseOrientationWarping(in _handle);
            set => AnimationStateAccessors.SetCanUseOrientationWarping(in _handle, value);
        }
        public global::System.Boolean IsStartCompleted
        {
            get => AnimationStateAccessors.GetIsStartCompleted(in _handle);
            set => AnimationStateAccessors.SetIsStartCompleted(in _handle, value);
        }
        public global::System.Boolean CanFootLock
        {
            get => AnimationStateAccessors.GetCanFootLock(in _handle);
            set => AnimationStateAccessors.SetCanFootLock(in _handle, value);
        }
        public global::System.Boolean AttackingRequest
        {
            get => AnimationStateAccessors.GetAttackingRequest(in _handle);
            set => AnimationStateAccessors.SetAttackingRequest(in _handle, value);
        }
        public global::System.Boolean CastingRequest
        {
            get => AnimationStateAccessors.GetCastingRequest(in _handle);
            set => AnimationStateAccessors.SetCastingRequest(in _handle, value);
        }
        public global::System.Boolean RecoilingRequest
        {
            get => AnimationStateAccessors.GetRecoilingRequest(in _handle);
            set => AnimationStateAccessors.SetRecoilingRequest(in _handle, value);
        }
        public global::System.Boolean DodgingRequest
        {
            get => AnimationStateAccessors.GetDodgingRequest(in _handle);
            set => AnimationStateAccessors.SetDodgingRequest(in _handle, value);
        }
        public global::System.Boolean AnimIsStaggered
        {
            get => AnimationStateAccessors.GetAnimIsStaggered(in _handle);
            set => AnimationStateAccessors.SetAnimIsStaggered(in _handle, value);
        }
        public global::System.Boolean CanExitBlock
        {
            get => AnimationStateAccessors.GetCanExitBlock(in _handle);
            set => AnimationStateAccessors.SetCanExitBlock(in _handle, value);
        }
        public global::System.Boolean CanExitAttack
        {
            get => AnimationStateAccessors.GetCanExitAttack(in _handle);
            set => AnimationStateAccessors.SetCanExitAttack(in _handle, value);
        }
        public global::System.Boolean IsUsingFullBody
        {
            get => AnimationStateAccessors.GetIsUsingFullBody(in _handle);
            set => AnimationStateAccessors.SetIsUsingFullBody(in _handle, value);
        }
        public global::System.Boolean ForceExitEquip
        {
            get => AnimationStateAccessors.GetForceExitEquip(in _handle);
            set => AnimationStateAccessors.SetForceExitEquip(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 SpellCastAnimLayerClassName
        {
            get => AnimationStateAccessors.GetSpellCastAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetSpellCastAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 BlockAnimLayerClassName
        {
            get => AnimationStateAccessors.GetBlockAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetBlockAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 RecoilAnimLayerClassName
        {
            get => AnimationStateAccessors.GetRecoilAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetRecoilAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 StaggerAnimLayerClassName
        {
            get => AnimationStateAccessors.GetStaggerAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetStaggerAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 DodgeAnimLayerClassName
        {
            get => AnimationStateAccessors.GetDodgeAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetDodgeAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 GetUpAnimLayerClassName
        {
            get => AnimationStateAccessors.GetGetUpAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetGetUpAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 InAirAnimLayerClassName
        {
            get => AnimationStateAccessors.GetInAirAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetInAirAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 TorchAnimLayerClassName
        {
            get => AnimationStateAccessors.GetTorchAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetTorchAnimLayerClassName(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 ShieldHandPoseAnimLayerClassName
        {
            get => AnimationStateAccessors.GetShieldHandPoseAnimLayerClassName(in _handle);
            set => AnimationStateAccessors.SetShieldHandPoseAnimLayerClassName(in _handle, value);
        }
        public global::System.Boolean HasMeleeWeapon
        {
            get => AnimationStateAccessors.GetHasMeleeWeapon(in _handle);
            set => AnimationStateAccessors.SetHasMeleeWeapon(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 MeleeSequenceName
        {
            get => AnimationStateAccessors.GetMeleeSequenceName(in _handle);
            set => AnimationStateAccessors.SetMeleeSequenceName(in _handle, value);
        }
        public global::System.Single MeleePlayRate
        {
            get => AnimationStateAccessors.GetMeleePlayRate(in _handle);
            set => AnimationStateAccessors.SetMeleePlayRate(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeString256 MontageName
        {
            get => AnimationStateAccessors.GetMontageName(in _handle);
            set => AnimationStateAccessors.SetMontageName(in _handle, value);
        }
        public global::System.Single MontagePosition
        {
            get => AnimationStateAccessors.GetMontagePosition(in _handle);
            set => AnimationStateAccessors.SetMontagePosition(in _handle, value);
        }
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>.ReadOnly GetAnimActionSamples()
            => AnimationStateAccessors.GetAnimActionSamples(in _handle);
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void SetAnimActionSamples(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample> value)
            => AnimationStateAccessors.SetAnimActionSamples(in _handle, in value);
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample GetAnimActionSamples(int index)
            => AnimationStateAccessors.GetAnimActionSamples(in _handle, index);
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void SetAnimActionSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.SetAnimActionSamples(in _handle, index, in value);
        public global::System.Boolean ContainsAnimActionSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.ContainsAnimActionSamples(in _handle, in value);
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void AddAnimActionSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.AddAnimActionSamples(in _handle, in value);
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void InsertAnimActionSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.InsertAnimActionSamples(in _handle, index, in value);
        [Changes("AnimationState.Field.AnimActionSamples")]
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample RemoveAtAnimActionSamples(int index)
            => AnimationStateAccessors.RemoveAtAnimActionSamples(in _handle, index);
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void ClearAnimActionSamples()
            => AnimationStateAccessors.ClearAnimActionSamples(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetGameplayTags()
            => AnimationStateAccessors.GetGameplayTags(in _handle);
        [Changes("AnimationState.Field.GameplayTags")]
        public void SetGameplayTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value)
            => AnimationStateAccessors.SetGameplayTags(in _handle, in value);
        public global::BraviLor.Native.Container.NativeString256 GetGameplayTags(int index)
            => AnimationStateAccessors.GetGameplayTags(in _handle, index);
        [Changes("AnimationState.Field.GameplayTags")]
        public void SetGameplayTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.SetGameplayTags(in _handle, index, in value);
        public global::System.Boolean ContainsGameplayTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.ContainsGameplayTags(in _handle, in value);
        [Changes("AnimationState.Field.GameplayTags")]
        public void AddGameplayTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.AddGameplayTags(in _handle, in value);
        [Changes("AnimationState.Field.GameplayTags")]
        public void InsertGameplayTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.InsertGameplayTags(in _handle, index, in value);
        [Changes("AnimationState.Field.GameplayTags")]
        public global::BraviLor.Native.Container.NativeString256 RemoveAtGameplayTags(int index)
            => AnimationStateAccessors.RemoveAtGameplayTags(in _handle, index);
        [Changes("AnimationState.Field.GameplayTags")]
        public void ClearGameplayTags()
            => AnimationStateAccessors.ClearGameplayTags(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetAnimTags()
            => AnimationStateAccessors.GetAnimTags(in _handle);
        [Changes("AnimationState.Field.AnimTags")]
        public void SetAnimTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value)
            => AnimationStateAccessors.SetAnimTags(in _handle, in value);
        public global::BraviLor.Native.Container.NativeString256 GetAnimTags(int index)
            => AnimationStateAccessors.GetAnimTags(in _handle, index);
        [Changes("AnimationState.Field.AnimTags")]
        public void SetAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.SetAnimTags(in _handle, index, in value);
        public global::System.Boolean ContainsAnimTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.ContainsAnimTags(in _handle, in value);
        [Changes("AnimationState.Field.AnimTags")]
        public void AddAnimTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.AddAnimTags(in _handle, in value);
        [Changes("AnimationState.Field.AnimTags")]
        public void InsertAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.InsertAnimTags(in _handle, index, in value);
        [Changes("AnimationState.Field.AnimTags")]
        public global::BraviLor.Native.Container.NativeString256 RemoveAtAnimTags(int index)
            => AnimationStateAccessors.RemoveAtAnimTags(in _handle, index);
        [Changes("AnimationState.Field.AnimTags")]
        public void ClearAnimTags()
            => AnimationStateAccessors.ClearAnimTags(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetLastAnimTags()
            => AnimationStateAccessors.GetLastAnimTags(in _handle);
        [Changes("AnimationState.Field.LastAnimTags")]
        public void SetLastAnimTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value)
            => AnimationStateAccessors.SetLastAnimTags(in _handle, in value);
        public global::BraviLor.Native.Container.NativeString256 GetLastAnimTags(int index)
            => AnimationStateAccessors.GetLastAnimTags(in _handle, index);
        [Changes("AnimationState.Field.LastAnimTags")]
        public void SetLastAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);
        public global::System.Boolean ContainsLastAnimTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);
        [Changes("AnimationState.Field.LastAnimTags")]
        public void AddLastAnimTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.AddLastAnimTags(in _handle, in value);
        [Changes("AnimationState.Field.LastAnimTags")]
        public void InsertLastAnimTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);
        [Changes("AnimationState.Field.LastAnimTags")]
        public global::BraviLor.Native.Container.NativeString256 RemoveAtLastAnimTags(int index)
            => AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);
        [Changes("AnimationState.Field.LastAnimTags")]
        public void ClearLastAnimTags()
            => AnimationStateAccessors.ClearLastAnimTags(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetAttackingTags()
            => AnimationStateAccessors.GetAttackingTags(in _handle);
        [Changes("AnimationState.Field.AttackingTags")]
        public void SetAttackingTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value)
            => AnimationStateAccessors.SetAttackingTags(in _handle, in value);
        public global::BraviLor.Native.Container.NativeString256 GetAttackingTags(int index)
            => AnimationStateAccessors.GetAttackingTags(in _handle, index);
        [Changes("AnimationState.Field.AttackingTags")]
        public void SetAttackingTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.SetAttackingTags(in _handle, index, in value);
        public global::System.Boolean ContainsAttackingTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.ContainsAttackingTags(in _handle, in value);
        [Changes("AnimationState.Field.AttackingTags")]
        public void AddAttackingTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.AddAttackingTags(in _handle, in value);
        [Changes("AnimationState.Field.AttackingTags")]
        public void InsertAttackingTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.InsertAttackingTags(in _handle, index, in value);
        [Changes("AnimationState.Field.AttackingTags")]
        public global::BraviLor.Native.Container.NativeString256 RemoveAtAttackingTags(int index)
            => AnimationStateAccessors.RemoveAtAttackingTags(in _handle, index);
        [Changes("AnimationState.Field.AttackingTags")]
        public void ClearAttackingTags()
            => AnimationStateAccessors.ClearAttackingTags(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetBlockingTags()
            => AnimationStateAccessors.GetBlockingTags(in _handle);
        [Changes("AnimationState.Field.BlockingTags")]
        public void SetBlockingTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value)
            => AnimationStateAccessors.SetBlockingTags(in _handle, in value);
        public global::BraviLor.Native.Container.NativeString256 GetBlockingTags(int index)
            => AnimationStateAccessors.GetBlockingTags(in _handle, index);
        [Changes("AnimationState.Field.BlockingTags")]
        public void SetBlockingTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.SetBlockingTags(in _handle, index, in value);
        public global::System.Boolean ContainsBlockingTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.ContainsBlockingTags(in _handle, in value);
        [Changes("AnimationState.Field.BlockingTags")]
        public void AddBlockingTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.AddBlockingTags(in _handle, in value);
        [Changes("AnimationState.Field.BlockingTags")]
        public void InsertBlockingTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.InsertBlockingTags(in _handle, index, in value);
        [Changes("AnimationState.Field.BlockingTags")]
        public global::BraviLor.Native.Container.NativeString256 RemoveAtBlockingTags(int index)
            => AnimationStateAccessors.RemoveAtBlockingTags(in _handle, index);
        [Changes("AnimationState.Field.BlockingTags")]
        public void ClearBlockingTags()
            => AnimationStateAccessors.ClearBlockingTags(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256>.ReadOnly GetEquipUnequipTags()
            => AnimationStateAccessors.GetEquipUnequipTags(in _handle);
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void SetEquipUnequipTags(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Native.Container.NativeString256> value)
            => AnimationStateAccessors.SetEquipUnequipTags(in _handle, in value);
        public global::BraviLor.Native.Container.NativeString256 GetEquipUnequipTags(int index)
            => AnimationStateAccessors.GetEquipUnequipTags(in _handle, index);
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void SetEquipUnequipTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.SetEquipUnequipTags(in _handle, index, in value);
        public global::System.Boolean ContainsEquipUnequipTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.ContainsEquipUnequipTags(in _handle, in value);
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void AddEquipUnequipTags(in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.AddEquipUnequipTags(in _handle, in value);
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void InsertEquipUnequipTags(int index, in global::BraviLor.Native.Container.NativeString256 value)
            => AnimationStateAccessors.InsertEquipUnequipTags(in _handle, index, in value);
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public global::BraviLor.Native.Container.NativeString256 RemoveAtEquipUnequipTags(int index)
            => AnimationStateAccessors.RemoveAtEquipUnequipTags(in _handle, index);
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void ClearEquipUnequipTags()
            => AnimationStateAccessors.ClearEquipUnequipTags(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>.ReadOnly GetCastingRequestSamples()
            => AnimationStateAccessors.GetCastingRequestSamples(in _handle);
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void SetCastingRequestSamples(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample> value)
            => AnimationStateAccessors.SetCastingRequestSamples(in _handle, in value);
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample GetCastingRequestSamples(int index)
            => AnimationStateAccessors.GetCastingRequestSamples(in _handle, index);
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void SetCastingRequestSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.SetCastingRequestSamples(in _handle, index, in value);
        public global::System.Boolean ContainsCastingRequestSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.ContainsCastingRequestSamples(in _handle, in value);
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void AddCastingRequestSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.AddCastingRequestSamples(in _handle, in value);
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void InsertCastingRequestSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.InsertCastingRequestSamples(in _handle, index, in value);
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample RemoveAtCastingRequestSamples(int index)
            => AnimationStateAccessors.RemoveAtCastingRequestSamples(in _handle, index);
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void ClearCastingRequestSamples()
            => AnimationStateAccessors.ClearCastingRequestSamples(in _handle);
        public global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample>.ReadOnly GetMeleeMontageSamples()
            => AnimationStateAccessors.GetMeleeMontageSamples(in _handle);
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void SetMeleeMontageSamples(in global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample> value)
            => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, in value);
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample GetMeleeMontageSamples(int index)
            => AnimationStateAccessors.GetMeleeMontageSamples(in _handle, index);
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void SetMeleeMontageSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, index, in value);
        public global::System.Boolean ContainsMeleeMontageSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.ContainsMeleeMontageSamples(in _handle, in value);
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void AddMeleeMontageSamples(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.AddMeleeMontageSamples(in _handle, in value);
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void InsertMeleeMontageSamples(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample value)
            => AnimationStateAccessors.InsertMeleeMontageSamples(in _handle, index, in value);
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SequencedSample RemoveAtMeleeMontageSamples(int index)
            => AnimationStateAccessors.RemoveAtMeleeMontageSamples(in _handle, index);
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void ClearMeleeMontageSamples()
            => AnimationStateAccessors.ClearMeleeMontageSamples(in _handle);
        public Int32 AnimActionSamplesCount => AnimationStateAccessors.AnimActionSamplesCount(in _handle);
        public Int32 GameplayTagsCount => AnimationStateAccessors.GameplayTagsCount(in _handle);
        public Int32 AnimTagsCount => AnimationStateAccessors.AnimTagsCount(in _handle);
        public Int32 LastAnimTagsCount => AnimationStateAccessors.LastAnimTagsCount(in _handle);
        public Int32 AttackingTagsCount => AnimationStateAccessors.AttackingTagsCount(in _handle);
        public Int32 BlockingTagsCount => AnimationStateAccessors.BlockingTagsCount(in _handle);
        public Int32 EquipUnequipTagsCount => AnimationStateAccessors.EquipUnequipTagsCount(in _handle);
        public Int32 CastingRequestSamplesCount => AnimationStateAccessors.CastingRequestSamplesCount(in _handle);
        public Int32 MeleeMontageSamplesCount => AnimationStateAccessors.MeleeMontageSamplesCount(in _handle);
        /// <summary>Registers the delegate to be called when a new entity is created with this component.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveCreated(EntityHandler handler)
            => CreateHandlerRegistry.Observe(AnimationStateAccessors.Components, handler);
        /// <summary>Registers the delegate to be called when the entity is deleted.</summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveDeleted(EntityHandler handler)
            => DeleteHandlerRegistry.Observe(AnimationStateAccessors.Components, handler);
    }
}
