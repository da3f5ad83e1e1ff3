namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Interning;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;

public partial struct AnimationStateComponent : IOwnershipBased
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static partial class Fields
    {
        /// <summary><see cref="AnimationStateComponent.InCombatStance"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> InCombatStance = new(
            0,
            get: static c => c.InCombatStance,
            set: static (ref AnimationStateComponent c, in bool v) => c.InCombatStance = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.InCombatStance = v; c._apiMask |= 0x1UL; },
            has: static c => (c._apiMask & 0x1UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CurrentAnimAction"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, byte> CurrentAnimAction = new(
            1,
            get: static c => c.CurrentAnimAction,
            set: static (ref AnimationStateComponent c, in byte v) => c.CurrentAnimAction = v,
            setApi: static (ref AnimationStateComponent c, in byte v) => { c.CurrentAnimAction = v; c._apiMask |= 0x2UL; },
            has: static c => (c._apiMask & 0x2UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.AnimActionSamples"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<SequencedSample>> AnimActionSamples = new(
            2,
            get: static c => c._animActionSamples,
            set: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => c._animActionSamples = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => { c._animActionSamples = v; c._apiMask |= 0x4UL; },
            has: static c => (c._apiMask & 0x4UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.ComboHitIndex"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, int> ComboHitIndex = new(
            3,
            get: static c => c.ComboHitIndex,
            set: static (ref AnimationStateComponent c, in int v) => c.ComboHitIndex = v,
            setApi: static (ref AnimationStateComponent c, in int v) => { c.ComboHitIndex = v; c._apiMask |= 0x8UL; },
            has: static c => (c._apiMask & 0x8UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.WeaponDrawn"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> WeaponDrawn = new(
            4,
            get: static c => c.WeaponDrawn,
            set: static (ref AnimationStateComponent c, in bool v) => c.WeaponDrawn = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.WeaponDrawn = v; c._apiMask |= 0x10UL; },
            has: static c => (c._apiMask & 0x10UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CompWeaponDrawn"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> CompWeaponDrawn = new(
            5,
            get: static c => c.CompWeaponDrawn,
            set: static (ref AnimationStateComponent c, in bool v) => c.CompWeaponDrawn = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.CompWeaponDrawn = v; c._apiMask |= 0x20UL; },
            has: static c => (c._apiMask & 0x20UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CharacterStateFlags"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterStateFlags> CharacterStateFlags = new(
            6,
            get: static c => c.CharacterStateFlags,
            set: static (ref AnimationStateComponent c, in BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterStateFlags v) => c.CharacterStateFlags = v,
            setApi: static (ref AnimationStateComponent c, in BraviLor.Relay.Common.Oblivion.ECS.Values.CharacterStateFlags v) => { c.CharacterStateFlags = v; c._apiMask |= 0x40UL; },
            has: static c => (c._apiMask & 0x40UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.WantsToRun"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> WantsToRun = new(
            7,
            get: static c => c.WantsToRun,
            set: static (ref AnimationStateComponent c, in bool v) => c.WantsToRun = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.WantsToRun = v; c._apiMask |= 0x80UL; },
            has: static c => (c._apiMask & 0x80UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.UseControllerRotationYaw"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> UseControllerRotationYaw = new(
            8,
            get: static c => c.UseControllerRotationYaw,
            set: static (ref AnimationStateComponent c, in bool v) => c.UseControllerRotationYaw = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.UseControllerRotationYaw = v; c._apiMask |= 0x100UL; },
            has: static c => (c._apiMask & 0x100UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.UseRotationSpeedCurve"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> UseRotationSpeedCurve = new(
            9,
            get: static c => c.UseRotationSpeedCurve,
            set: static (ref AnimationStateComponent c, in bool v) => c.UseRotationSpeedCurve = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.UseRotationSpeedCurve = v; c._apiMask |= 0x200UL; },
            has: static c => (c._apiMask & 0x200UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.GameplayTags"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<NativeString256>> GameplayTags = new(
            10,
            get: static c => c._gameplayTags,
            set: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => c._gameplayTags = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => { c._gameplayTags = v; c._apiMask |= 0x400UL; },
            has: static c => (c._apiMask & 0x400UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.AnimTags"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<NativeString256>> AnimTags = new(
            11,
            get: static c => c._animTags,
            set: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => c._animTags = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => { c._animTags = v; c._apiMask |= 0x800UL; },
            has: static c => (c._apiMask & 0x800UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.LastAnimTags"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<NativeString256>> LastAnimTags = new(
            12,
            get: static c => c._lastAnimTags,
            set: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => c._lastAnimTags = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => { c._lastAnimTags = v; c._apiMask |= 0x1000UL; },
            has: static c => (c._apiMask & 0x1000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.OrientRotationToMovement"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> OrientRotationToMovement = new(
            13,
            get: static c => c.OrientRotationToMovement,
            set: static (ref AnimationStateComponent c, in bool v) => c.OrientRotationToMovement = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.OrientRotationToMovement = v; c._apiMask |= 0x2000UL; },
            has: static c => (c._apiMask & 0x2000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.UseControllerDesiredRotation"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> UseControllerDesiredRotation = new(
            14,
            get: static c => c.UseControllerDesiredRotation,
            set: static (ref AnimationStateComponent c, in bool v) => c.UseControllerDesiredRotation = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.UseControllerDesiredRotation = v; c._apiMask |= 0x4000UL; },
            has: static c => (c._apiMask & 0x4000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CurrentGait"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> CurrentGait = new(
            15,
            get: static c => c.CurrentGait,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.CurrentGait = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.CurrentGait = v; c._apiMask |= 0x8000UL; },
            has: static c => (c._apiMask & 0x8000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.IsMoving"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> IsMoving = new(
            16,
            get: static c => c.IsMoving,
            set: static (ref AnimationStateComponent c, in bool v) => c.IsMoving = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.IsMoving = v; c._apiMask |= 0x10000UL; },
            has: static c => (c._apiMask & 0x10000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CanUseOrientationWarping"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> CanUseOrientationWarping = new(
            17,
            get: static c => c.CanUseOrientationWarping,
            set: static (ref AnimationStateComponent c, in bool v) => c.CanUseOrientationWarping = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.CanUseOrientationWarping = v; c._apiMask |= 0x20000UL; },
            has: static c => (c._apiMask & 0x20000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.IsStartCompleted"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> IsStartCompleted = new(
            18,
            get: static c => c.IsStartCompleted,
            set: static (ref AnimationStateComponent c, in bool v) => c.IsStartCompleted = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.IsStartCompleted = v; c._apiMask |= 0x40000UL; },
            has: static c => (c._apiMask & 0x40000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CanFootLock"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> CanFootLock = new(
            19,
            get: static c => c.CanFootLock,
            set: static (ref AnimationStateComponent c, in bool v) => c.CanFootLock = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.CanFootLock = v; c._apiMask |= 0x80000UL; },
            has: static c => (c._apiMask & 0x80000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.AttackingTags"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<NativeString256>> AttackingTags = new(
            20,
            get: static c => c._attackingTags,
            set: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => c._attackingTags = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => { c._attackingTags = v; c._apiMask |= 0x100000UL; },
            has: static c => (c._apiMask & 0x100000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.BlockingTags"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<NativeString256>> BlockingTags = new(
            21,
            get: static c => c._blockingTags,
            set: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => c._blockingTags = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => { c._blockingTags = v; c._apiMask |= 0x200000UL; },
            has: static c => (c._apiMask & 0x200000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.EquipUnequipTags"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<NativeString256>> EquipUnequipTags = new(
            22,
            get: static c => c._equipUnequipTags,
            set: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => c._equipUnequipTags = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<NativeString256> v) => { c._equipUnequipTags = v; c._apiMask |= 0x400000UL; },
            has: static c => (c._apiMask & 0x400000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.AttackingRequest"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> AttackingRequest = new(
            23,
            get: static c => c.AttackingRequest,
            set: static (ref AnimationStateComponent c, in bool v) => c.AttackingRequest = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.AttackingRequest = v; c._apiMask |= 0x800000UL; },
            has: static c => (c._apiMask & 0x800000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CastingRequest"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> CastingRequest = new(
            24,
            get: static c => c.CastingRequest,
            set: static (ref AnimationStateComponent c, in bool v) => c.CastingRequest = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.CastingRequest = v; c._apiMask |= 0x1000000UL; },
            has: static c => (c._apiMask & 0x1000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CastingRequestSamples"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<SequencedSample>> CastingRequestSamples = new(
            25,
            get: static c => c._castingRequestSamples,
            set: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => c._castingRequestSamples = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => { c._castingRequestSamples = v; c._apiMask |= 0x2000000UL; },
            has: static c => (c._apiMask & 0x2000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.RecoilingRequest"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> RecoilingRequest = new(
            26,
            get: static c => c.RecoilingRequest,
            set: static (ref AnimationStateComponent c, in bool v) => c.RecoilingRequest = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.RecoilingRequest = v; c._apiMask |= 0x4000000UL; },
            has: static c => (c._apiMask & 0x4000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.DodgingRequest"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> DodgingRequest = new(
            27,
            get: static c => c.DodgingRequest,
            set: static (ref AnimationStateComponent c, in bool v) => c.DodgingRequest = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.DodgingRequest = v; c._apiMask |= 0x8000000UL; },
            has: static c => (c._apiMask & 0x8000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.AnimIsStaggered"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> AnimIsStaggered = new(
            28,
            get: static c => c.AnimIsStaggered,
            set: static (ref AnimationStateComponent c, in bool v) => c.AnimIsStaggered = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.AnimIsStaggered = v; c._apiMask |= 0x10000000UL; },
            has: static c => (c._apiMask & 0x10000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CanExitBlock"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> CanExitBlock = new(
            29,
            get: static c => c.CanExitBlock,
            set: static (ref AnimationStateComponent c, in bool v) => c.CanExitBlock = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.CanExitBlock = v; c._apiMask |= 0x20000000UL; },
            has: static c => (c._apiMask & 0x20000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.CanExitAttack"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> CanExitAttack = new(
            30,
            get: static c => c.CanExitAttack,
            set: static (ref AnimationStateComponent c, in bool v) => c.CanExitAttack = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.CanExitAttack = v; c._apiMask |= 0x40000000UL; },
            has: static c => (c._apiMask & 0x40000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.IsUsingFullBody"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> IsUsingFullBody = new(
            31,
            get: static c => c.IsUsingFullBody,
            set: static (ref AnimationStateComponent c, in bool v) => c.IsUsingFullBody = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.IsUsingFullBody = v; c._apiMask |= 0x80000000UL; },
            has: static c => (c._apiMask & 0x80000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.ForceExitEquip"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> ForceExitEquip = new(
            32,
            get: static c => c.ForceExitEquip,
            set: static (ref AnimationStateComponent c, in bool v) => c.ForceExitEquip = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.ForceExitEquip = v; c._apiMask |= 0x100000000UL; },
            has: static c => (c._apiMask & 0x100000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.SpellCastAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> SpellCastAnimLayerClassName = new(
            33,
            get: static c => c.SpellCastAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.SpellCastAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.SpellCastAnimLayerClassName = v; c._apiMask |= 0x200000000UL; },
            has: static c => (c._apiMask & 0x200000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.BlockAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> BlockAnimLayerClassName = new(
            34,
            get: static c => c.BlockAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.BlockAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.BlockAnimLayerClassName = v; c._apiMask |= 0x400000000UL; },
            has: static c => (c._apiMask & 0x400000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.RecoilAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> RecoilAnimLayerClassName = new(
            35,
            get: static c => c.RecoilAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.RecoilAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.RecoilAnimLayerClassName = v; c._apiMask |= 0x800000000UL; },
            has: static c => (c._apiMask & 0x800000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.StaggerAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> StaggerAnimLayerClassName = new(
            36,
            get: static c => c.StaggerAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.StaggerAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.StaggerAnimLayerClassName = v; c._apiMask |= 0x1000000000UL; },
            has: static c => (c._apiMask & 0x1000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.DodgeAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> DodgeAnimLayerClassName = new(
            37,
            get: static c => c.DodgeAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.DodgeAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.DodgeAnimLayerClassName = v; c._apiMask |= 0x2000000000UL; },
            has: static c => (c._apiMask & 0x2000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.GetUpAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> GetUpAnimLayerClassName = new(
            38,
            get: static c => c.GetUpAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.GetUpAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.GetUpAnimLayerClassName = v; c._apiMask |= 0x4000000000UL; },
            has: static c => (c._apiMask & 0x4000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.InAirAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> InAirAnimLayerClassName = new(
            39,
            get: static c => c.InAirAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.InAirAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.InAirAnimLayerClassName = v; c._apiMask |= 0x8000000000UL; },
            has: static c => (c._apiMask & 0x8000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.TorchAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> TorchAnimLayerClassName = new(
            40,
            get: static c => c.TorchAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.TorchAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.TorchAnimLayerClassName = v; c._apiMask |= 0x10000000000UL; },
            has: static c => (c._apiMask & 0x10000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.ShieldHandPoseAnimLayerClassName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> ShieldHandPoseAnimLayerClassName = new(
            41,
            get: static c => c.ShieldHandPoseAnimLayerClassName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.ShieldHandPoseAnimLayerClassName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.ShieldHandPoseAnimLayerClassName = v; c._apiMask |= 0x20000000000UL; },
            has: static c => (c._apiMask & 0x20000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.HasMeleeWeapon"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, bool> HasMeleeWeapon = new(
            42,
            get: static c => c.HasMeleeWeapon,
            set: static (ref AnimationStateComponent c, in bool v) => c.HasMeleeWeapon = v,
            setApi: static (ref AnimationStateComponent c, in bool v) => { c.HasMeleeWeapon = v; c._apiMask |= 0x40000000000UL; },
            has: static c => (c._apiMask & 0x40000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.MeleeSequenceName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> MeleeSequenceName = new(
            43,
            get: static c => c.MeleeSequenceName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.MeleeSequenceName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.MeleeSequenceName = v; c._apiMask |= 0x80000000000UL; },
            has: static c => (c._apiMask & 0x80000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.MeleePlayRate"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, float> MeleePlayRate = new(
            44,
            get: static c => c.MeleePlayRate,
            set: static (ref AnimationStateComponent c, in float v) => c.MeleePlayRate = v,
            setApi: static (ref AnimationStateComponent c, in float v) => { c.MeleePlayRate = v; c._apiMask |= 0x100000000000UL; },
            has: static c => (c._apiMask & 0x100000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.MeleeMontageSamples"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<SequencedSample>> MeleeMontageSamples = new(
            45,
            get: static c => c._meleeMontageSamples,
            set: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => c._meleeMontageSamples = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => { c._meleeMontageSamples = v; c._apiMask |= 0x200000000000UL; },
            has: static c => (c._apiMask & 0x200000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.MontageName"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeString256> MontageName = new(
            46,
            get: static c => c.MontageName,
            set: static (ref AnimationStateComponent c, in NativeString256 v) => c.MontageName = v,
            setApi: static (ref AnimationStateComponent c, in NativeString256 v) => { c.MontageName = v; c._apiMask |= 0x400000000000UL; },
            has: static c => (c._apiMask & 0x400000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.MontagePosition"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, float> MontagePosition = new(
            47,
            get: static c => c.MontagePosition,
            set: static (ref AnimationStateComponent c, in float v) => c.MontagePosition = v,
            setApi: static (ref AnimationStateComponent c, in float v) => { c.MontagePosition = v; c._apiMask |= 0x800000000000UL; },
            has: static c => (c._apiMask & 0x800000000000UL) != 0
        );

        /// <summary><see cref="AnimationStateComponent.MontageSamples"/> descriptor.</summary>
        public static readonly Field<AnimationStateComponent, NativeList<SequencedSample>> MontageSamples = new(
            48,
            get: static c => c._montageSamples,
            set: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => c._montageSamples = v,
            setApi: static (ref AnimationStateComponent c, in NativeList<SequencedSample> v) => { c._montageSamples = v; c._apiMask |= 0x1000000000000UL; },
            has: static c => (c._apiMask & 0x1000000000000UL) != 0
        );
    }
}
