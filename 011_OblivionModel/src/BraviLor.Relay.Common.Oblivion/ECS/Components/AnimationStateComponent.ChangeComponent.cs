/*
 * Holds a flat set of unsigned 32-bit values on one ECS entity, one per name, as a Friflo ECS
 * component nested inside AnimationStateComponent. It declares only fields, with no methods or
 * logic, so whatever assigns or reads these values lives outside it.
 */
using System.ComponentModel;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Tags;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components {
  public partial struct AnimationStateComponent : IOwnershipBased {
    /// <summary>
    /// The key gives the component a fixed string identity in Friflo ECS instead of the type name,
    /// and EditorBrowsable hides the type from code completion without limiting access to it.
    /// </summary>
    [ComponentKey("AnimationStateComponent.ChangeComponent")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct ChangeComponent : IComponent {
      /// <summary>
      /// Each field is a plain uint with no initializer, so a newly created instance has every
      /// value at zero until something writes to it.
      /// </summary>
      public uint InCombatStanceLastChanged;
      public uint CurrentAnimActionLastChanged;
      public uint AnimActionSamplesLastChanged;
      public uint ComboHitIndexLastChanged;
      public uint WeaponDrawnLastChanged;
      public uint CompWeaponDrawnLastChanged;
      public uint CharacterStateFlagsLastChanged;
      public uint WantsToRunLastChanged;
      public uint UseControllerRotationYawLastChanged;
      public uint UseRotationSpeedCurveLastChanged;
      public uint GameplayTagsLastChanged;
      public uint AnimTagsLastChanged;
      public uint LastAnimTagsLastChanged;
      public uint OrientRotationToMovementLastChanged;
      public uint UseControllerDesiredRotationLastChanged;
      public uint CurrentGaitLastChanged;
      public uint IsMovingLastChanged;
      public uint CanUseOrientationWarpingLastChanged;
      public uint IsStartCompletedLastChanged;
      public uint CanFootLockLastChanged;
      public uint AttackingTagsLastChanged;
      public uint BlockingTagsLastChanged;
      public uint EquipUnequipTagsLastChanged;
      public uint AttackingRequestLastChanged;
      public uint CastingRequestLastChanged;
      public uint CastingRequestSamplesLastChanged;
      public uint RecoilingRequestLastChanged;
      public uint DodgingRequestLastChanged;
      public uint AnimIsStaggeredLastChanged;
      public uint CanExitBlockLastChanged;
      public uint CanExitAttackLastChanged;
      public uint IsUsingFullBodyLastChanged;
      public uint ForceExitEquipLastChanged;
      public uint SpellCastAnimLayerClassNameLastChanged;
      public uint BlockAnimLayerClassNameLastChanged;
      public uint RecoilAnimLayerClassNameLastChanged;
      public uint StaggerAnimLayerClassNameLastChanged;
      public uint DodgeAnimLayerClassNameLastChanged;
      public uint GetUpAnimLayerClassNameLastChanged;
      public uint InAirAnimLayerClassNameLastChanged;
      public uint TorchAnimLayerClassNameLastChanged;
      public uint ShieldHandPoseAnimLayerClassNameLastChanged;
      public uint HasMeleeWeaponLastChanged;
      public uint MeleeSequenceNameLastChanged;
      public uint MeleePlayRateLastChanged;
      public uint MeleeMontageSamplesLastChanged;
      public uint MontageNameLastChanged;
      public uint MontagePositionLastChanged;
      /// <summary>
      /// Struct fields are laid out in declaration order by default, so each added uint field grows
      /// the component by four bytes.
      /// </summary>
      public uint MontageSamplesLastChanged;
    }
  }
}
