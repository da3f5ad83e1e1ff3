/*
 * Tracks which fields of the animation-state struct have changed, and copies or releases its
 * contents. A 64-bit mask holds one bit per field. IsDirty reports whether any bit is set, and the
 * two ClearDirty overloads reset either every bit or a single one. Assign brings this instance
 * level with another: it writes plain values straight through their properties and routes the ten
 * list-backed fields through their Set methods. Dispose releases those same ten list fields.
 */
#pragma warning disable CS0108, CS0109
#nullable enable
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Attributes;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    public partial struct AnimationStateComponent
    {
        /// <summary>
        /// Resets the whole change mask in one store, so IsDirty reads false until some bit is set
        /// again.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearDirty()
        {
            // Zeroing all 64 bits at once is cheaper than clearing fields one by one, and leaves
            // no partially dirty state behind.
            _dirtyMask = 0UL;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsDirty
        {
            // Any set bit counts. A mask of 0b100, where only field 2 changed, still yields true.
            get { return _dirtyMask != 0UL; }
        }

        /// <summary>
        /// Clears the single bit whose index is field and leaves every other bit as it was.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearDirty(int field)
        {
            // For field 3, 1UL << 3 is 0b1000, and its complement keeps all other bits, so only
            // bit 3 drops. Indices run 0 to 63, and C# uses only the low six bits of a ulong shift
            // count, so 64 lands back on bit 0.
            _dirtyMask &= ~(1UL << field);
        }

        /// <summary>
        /// Copies every field of value into this instance. Scalar, enum-like and string fields go
        /// through their public properties. The lists marked interned (tags) and sequenced
        /// (samples) instead go through their Set methods, which take value's backing field by
        /// readonly reference. This instance's own list fields are therefore never simply
        /// overwritten with the other instance's fields.
        /// </summary>
        internal void Assign(in AnimationStateComponent value)
        {
            // direct: InCombatStance
            this.InCombatStance = value.InCombatStance;
            // direct: CurrentAnimAction
            this.CurrentAnimAction = value.CurrentAnimAction;
            // sequenced list: AnimActionSamples
            SetAnimActionSamples(in value._animActionSamples);
            // direct: ComboHitIndex
            this.ComboHitIndex = value.ComboHitIndex;
            // direct: WeaponDrawn
            this.WeaponDrawn = value.WeaponDrawn;
            // direct: CompWeaponDrawn
            this.CompWeaponDrawn = value.CompWeaponDrawn;
            // direct: CharacterStateFlags
            this.CharacterStateFlags = value.CharacterStateFlags;
            // direct: WantsToRun
            this.WantsToRun = value.WantsToRun;
            // direct: UseControllerRotationYaw
            this.UseControllerRotationYaw = value.UseControllerRotationYaw;
            // direct: UseRotationSpeedCurve
            this.UseRotationSpeedCurve = value.UseRotationSpeedCurve;
            // interned list: GameplayTags
            SetGameplayTags(in value._gameplayTags);
            // interned list: AnimTags
            SetAnimTags(in value._animTags);
            // interned list: LastAnimTags
            SetLastAnimTags(in value._lastAnimTags);
            // direct: OrientRotationToMovement
            this.OrientRotationToMovement = value.OrientRotationToMovement;
            // direct: UseControllerDesiredRotation
            this.UseControllerDesiredRotation = value.UseControllerDesiredRotation;
            // direct: CurrentGait
            this.CurrentGait = value.CurrentGait;
            // direct: IsMoving
            this.IsMoving = value.IsMoving;
            // direct: CanUseOrientationWarping
            this.CanUseOrientationWarping = value.CanUseOrientationWarping;
            // direct: IsStartCompleted
            this.IsStartCompleted = value.IsStartCompleted;
            // direct: CanFootLock
            this.CanFootLock = value.CanFootLock;
            // interned list: AttackingTags
            SetAttackingTags(in value._attackingTags);
            // interned list: BlockingTags
            SetBlockingTags(in value._blockingTags);
            // interned list: EquipUnequipTags
            SetEquipUnequipTags(in value._equipUnequipTags);
            // direct: AttackingRequest
            this.AttackingRequest = value.AttackingRequest;
            // direct: CastingRequest
            this.CastingRequest = value.CastingRequest;
            // sequenced list: CastingRequestSamples
            SetCastingRequestSamples(in value._castingRequestSamples);
            // direct: RecoilingRequest
            this.RecoilingRequest = value.RecoilingRequest;
            // direct: DodgingRequest
            this.DodgingRequest = value.DodgingRequest;
            // direct: AnimIsStaggered
            this.AnimIsStaggered = value.AnimIsStaggered;
            // direct: CanExitBlock
            this.CanExitBlock = value.CanExitBlock;
            // direct: CanExitAttack
            this.CanExitAttack = value.CanExitAttack;
            // direct: IsUsingFullBody
            this.IsUsingFullBody = value.IsUsingFullBody;
            // direct: ForceExitEquip
            this.ForceExitEquip = value.ForceExitEquip;
            // direct: SpellCastAnimLayerClassName
            this.SpellCastAnimLayerClassName = value.SpellCastAnimLayerClassName;
            // direct: BlockAnimLayerClassName
            this.BlockAnimLayerClassName = value.BlockAnimLayerClassName;
            // direct: RecoilAnimLayerClassName
            this.RecoilAnimLayerClassName = value.RecoilAnimLayerClassName;
            // direct: StaggerAnimLayerClassName
            this.StaggerAnimLayerClassName = value.StaggerAnimLayerClassName;
            // direct: DodgeAnimLayerClassName
            this.DodgeAnimLayerClassName = value.DodgeAnimLayerClassName;
            // direct: GetUpAnimLayerClassName
            this.GetUpAnimLayerClassName = value.GetUpAnimLayerClassName;
            // direct: InAirAnimLayerClassName
            this.InAirAnimLayerClassName = value.InAirAnimLayerClassName;
            // direct: TorchAnimLayerClassName
            this.TorchAnimLayerClassName = value.TorchAnimLayerClassName;
            // direct: ShieldHandPoseAnimLayerClassName
            this.ShieldHandPoseAnimLayerClassName = value.ShieldHandPoseAnimLayerClassName;
            // direct: HasMeleeWeapon
            this.HasMeleeWeapon = value.HasMeleeWeapon;
            // direct: MeleeSequenceName
            this.MeleeSequenceName = value.MeleeSequenceName;
            // direct: MeleePlayRate
            this.MeleePlayRate = value.MeleePlayRate;
            // sequenced list: MeleeMontageSamples
            SetMeleeMontageSamples(in value._meleeMontageSamples);
            // direct: MontageName
            this.MontageName = value.MontageName;
            // direct: MontagePosition
            this.MontagePosition = value.MontagePosition;
            // sequenced list: MontageSamples
            SetMontageSamples(in value._montageSamples);
        }

        /// <summary>
        /// Releases the list-backed fields, the same ten that Assign fills through Set methods. The
        /// scalar and string fields are not touched here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Dispose()
        {
            // The first of four sequenced sample lists. The six interned tag lists follow, then
            // the other three sample lists, matching the ten Set calls in Assign.
            _animActionSamples.Dispose();
            _gameplayTags.Dispose();
            _animTags.Dispose();
            _lastAnimTags.Dispose();
            _attackingTags.Dispose();
            _blockingTags.Dispose();
            _equipUnequipTags.Dispose();
            _castingRequestSamples.Dispose();
            _meleeMontageSamples.Dispose();
            _montageSamples.Dispose();
        }
    }
}
