using System;
using System.Collections.Generic;
using System.ComponentModel;
using Ixdetro.Native.Container;
using System.Runtime.CompilerServices;
using BraviLor.Api;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Game;
using BraviLor.SDK.Game.Execution;
using BraviLor.SDK.Handlers;
using System.Numerics;
using OblivionMp.Sdk.Common.Archetypes.Mixins;


namespace OblivionMp.Sdk.Common.Archetypes
{
    [Archetype(Replication = Replication.Bidirectional)]
    [ExplicitComponent(typeof(MainCharacterComponent))]
    [Include(typeof(Transform))]
    [Include(typeof(AnimationMovement))]
    [Include(typeof(AnimationState))]
    [Include(typeof(Appearance))]
    [Include(typeof(CharacterIdentity))]
    [Include(typeof(Equipment))]
    [Include(typeof(Vitals))]
    [Include(typeof(PlayerActivity))]
    [Include(typeof(EffectsAttributes), "Effect")]
    [Include(typeof(SkillAttributes), "Skill")]
    [Include(typeof(SocialAttributes), "Social")]
    [Include(typeof(global::OblivionMp.Sdk.Common.Archetypes.Mixins.ParentCell), "ParentCell")]
    [Include(typeof(BaseIdMixin))]
    [Include(typeof(LevelMixin))]
    [Include(typeof(Quiver))]
    public readonly struct MainCharacter : IArchetype, IArchetypeQueryable, IEntityShape, IIndexed<PlayerId>
    {
        readonly EntityHandle _handle;

        /// <summary>The host-assigned identity tying this character to a player session.</summary>
        public PlayerId PlayerId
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
            public static Value<MainCharacter, PlayerId> PlayerId { get; } = Value.Of<MainCharacter, MainCharacterComponent, PlayerId>(global::BraviLor.Relay.Common.Oblivion.ECS.Components.MainCharacterComponent.Fields.PlayerId);
        }

        /// <summary>The character's world position.</summary>
        public Vector3 Position
        {
            get => TransformAccessors.GetPosition(in _handle);
            set => TransformAccessors.SetPosition(in _handle, value);
        }

        /// <summary>The character's facing direction around the vertical axis, in radians.</summary>
        public float Rotation
        {
            get => TransformAccessors.GetRotation(in _handle);
            set => TransformAccessors.SetRotation(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float ActorRotation
        {
            get => AnimationMovementAccessors.GetActorRotation(in _handle);
            set => AnimationMovementAccessors.SetActorRotation(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float ControlRotation
        {
            get => AnimationMovementAccessors.GetControlRotation(in _handle);
            set => AnimationMovementAccessors.SetControlRotation(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Vector2 DirectionalAxis
        {
            get => AnimationMovementAccessors.GetDirectionalAxis(in _handle);
            set => AnimationMovementAccessors.SetDirectionalAxis(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float DirectionalAxisLength
        {
            get => AnimationMovementAccessors.GetDirectionalAxisLength(in _handle);
            set => AnimationMovementAccessors.SetDirectionalAxisLength(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Vector3 ControlInputVector
        {
            get => AnimationMovementAccessors.GetControlInputVector(in _handle);
            set => AnimationMovementAccessors.SetControlInputVector(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Vector3 LastControlInputVector
        {
            get => AnimationMovementAccessors.GetLastControlInputVector(in _handle);
            set => AnimationMovementAccessors.SetLastControlInputVector(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float TurnInPlaceAngleThreshold
        {
            get => AnimationMovementAccessors.GetTurnInPlaceAngleThreshold(in _handle);
            set => AnimationMovementAccessors.SetTurnInPlaceAngleThreshold(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float ActorForwardPoseOffset
        {
            get => AnimationMovementAccessors.GetActorForwardPoseOffset(in _handle);
            set => AnimationMovementAccessors.SetActorForwardPoseOffset(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Vector3 LookAtPoint
        {
            get => AnimationMovementAccessors.GetLookAtPoint(in _handle);
            set => AnimationMovementAccessors.SetLookAtPoint(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float YawRotationDelta
        {
            get => AnimationMovementAccessors.GetYawRotationDelta(in _handle);
            set => AnimationMovementAccessors.SetYawRotationDelta(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float RotationRate
        {
            get => AnimationMovementAccessors.GetRotationRate(in _handle);
            set => AnimationMovementAccessors.SetRotationRate(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float AnalogInputModifier
        {
            get => AnimationMovementAccessors.GetAnalogInputModifier(in _handle);
            set => AnimationMovementAccessors.SetAnalogInputModifier(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Vector3 Velocity
        {
            get => AnimationMovementAccessors.GetVelocity(in _handle);
            set => AnimationMovementAccessors.SetVelocity(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Vector3 Acceleration
        {
            get => AnimationMovementAccessors.GetAcceleration(in _handle);
            set => AnimationMovementAccessors.SetAcceleration(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float CurrentOrientationAngle
        {
            get => AnimationMovementAccessors.GetCurrentOrientationAngle(in _handle);
            set => AnimationMovementAccessors.SetCurrentOrientationAngle(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float StartPoseAlpha
        {
            get => AnimationMovementAccessors.GetStartPoseAlpha(in _handle);
            set => AnimationMovementAccessors.SetStartPoseAlpha(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float LeanPoseAlpha
        {
            get => AnimationMovementAccessors.GetLeanPoseAlpha(in _handle);
            set => AnimationMovementAccessors.SetLeanPoseAlpha(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float LeanVertical
        {
            get => AnimationMovementAccessors.GetLeanVertical(in _handle);
            set => AnimationMovementAccessors.SetLeanVertical(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float LeanHorizontal
        {
            get => AnimationMovementAccessors.GetLeanHorizontal(in _handle);
            set => AnimationMovementAccessors.SetLeanHorizontal(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float UpperBodyAngle
        {
            get => AnimationMovementAccessors.GetUpperBodyAngle(in _handle);
            set => AnimationMovementAccessors.SetUpperBodyAngle(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float HorizontalSpeed
        {
            get => AnimationMovementAccessors.GetHorizontalSpeed(in _handle);
            set => AnimationMovementAccessors.SetHorizontalSpeed(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float VerticalSpeed
        {
            get => AnimationMovementAccessors.GetVerticalSpeed(in _handle);
            set => AnimationMovementAccessors.SetVerticalSpeed(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float StrideScale
        {
            get => AnimationMovementAccessors.GetStrideScale(in _handle);
            set => AnimationMovementAccessors.SetStrideScale(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float ClampedAxis
        {
            get => AnimationMovementAccessors.GetClampedAxis(in _handle);
            set => AnimationMovementAccessors.SetClampedAxis(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float MinMaxForwardAngle
        {
            get => AnimationMovementAccessors.GetMinMaxForwardAngle(in _handle);
            set => AnimationMovementAccessors.SetMinMaxForwardAngle(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float MinMaxBackwardAngle
        {
            get => AnimationMovementAccessors.GetMinMaxBackwardAngle(in _handle);
            set => AnimationMovementAccessors.SetMinMaxBackwardAngle(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float CombatLeanVertical
        {
            get => AnimationMovementAccessors.GetCombatLeanVertical(in _handle);
            set => AnimationMovementAccessors.SetCombatLeanVertical(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float CombatLeanHorizontal
        {
            get => AnimationMovementAccessors.GetCombatLeanHorizontal(in _handle);
            set => AnimationMovementAccessors.SetCombatLeanHorizontal(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Vector3 StrideDirection
        {
            get => AnimationMovementAccessors.GetStrideDirection(in _handle);
            set => AnimationMovementAccessors.SetStrideDirection(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float StandingLocomotionPlayRate
        {
            get => AnimationMovementAccessors.GetStandingLocomotionPlayRate(in _handle);
            set => AnimationMovementAccessors.SetStandingLocomotionPlayRate(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float StandingLocomotionSpeed
        {
            get => AnimationMovementAccessors.GetStandingLocomotionSpeed(in _handle);
            set => AnimationMovementAccessors.SetStandingLocomotionSpeed(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float SneakingLocomotionPlayRate
        {
            get => AnimationMovementAccessors.GetSneakingLocomotionPlayRate(in _handle);
            set => AnimationMovementAccessors.SetSneakingLocomotionPlayRate(in _handle, value);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public float SneakingLocomotionSpeed
        {
            get => AnimationMovementAccessors.GetSneakingLocomotionSpeed(in _handle);
            set => AnimationMovementAccessors.SetSneakingLocomotionSpeed(in _handle, value);
        }

        /// <summary>Whether the character is in a combat stance.</summary>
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

        /// <summary>The character's sex as flagged by the game.</summary>
        public CharacterSex Sex
        {
            get => AppearanceAccessors.GetSex(in _handle);
            set => AppearanceAccessors.SetSex(in _handle, value);
        }

        /// <summary>Editor path to the character's race asset.</summary>
        public NativeString256 RacePath
        {
            get => AppearanceAccessors.GetRacePath(in _handle);
            set => AppearanceAccessors.SetRacePath(in _handle, value);
        }

        /// <summary>Editor path to the eye material (surface/specular appearance data).</summary>
        public NativeString256 EyeMaterialPath
        {
            get => AppearanceAccessors.GetEyeMaterialPath(in _handle);
            set => AppearanceAccessors.SetEyeMaterialPath(in _handle, value);
        }

        /// <summary>Editor path to the source asset for the facial morph set.</summary>
        public NativeString256 FaceMorphsSourcePath
        {
            get => AppearanceAccessors.GetFaceMorphsSourcePath(in _handle);
            set => AppearanceAccessors.SetFaceMorphsSourcePath(in _handle, value);
        }

        /// <summary>Editor path to the base facial mesh.</summary>
        public NativeString256 FaceBaseMeshPath
        {
            get => AppearanceAccessors.GetFaceBaseMeshPath(in _handle);
            set => AppearanceAccessors.SetFaceBaseMeshPath(in _handle, value);
        }

        /// <summary>Editor path defining the shapes of skin morph parameters.</summary>
        public NativeString256 SkinParameterDefinitionsPath
        {
            get => AppearanceAccessors.GetSkinParameterDefinitionsPath(in _handle);
            set => AppearanceAccessors.SetSkinParameterDefinitionsPath(in _handle, value);
        }

        /// <summary>Editor path to the hair asset.</summary>
        public NativeString256 HairPath
        {
            get => AppearanceAccessors.GetHairPath(in _handle);
            set => AppearanceAccessors.SetHairPath(in _handle, value);
        }

        /// <summary>Editor path to the eyebrows asset.</summary>
        public NativeString256 EyebrowsPath
        {
            get => AppearanceAccessors.GetEyebrowsPath(in _handle);
            set => AppearanceAccessors.SetEyebrowsPath(in _handle, value);
        }

        /// <summary>Editor path to the mustache asset.</summary>
        public NativeString256 MustachePath
        {
            get => AppearanceAccessors.GetMustachePath(in _handle);
            set => AppearanceAccessors.SetMustachePath(in _handle, value);
        }

        /// <summary>Editor path to the beard asset.</summary>
        public NativeString256 BeardPath
        {
            get => AppearanceAccessors.GetBeardPath(in _handle);
            set => AppearanceAccessors.SetBeardPath(in _handle, value);
        }

        /// <summary>0-3, based on actor value SenescenceLevel; affects warmpaint, wrinkles, and other details.</summary>
        public int SenescenceLevel
        {
            get => AppearanceAccessors.GetSenescenceLevel(in _handle);
            set => AppearanceAccessors.SetSenescenceLevel(in _handle, value);
        }

        /// <summary>Index of the eye material among available entries; -1 keeps the default. Rare; used by spells and special actors.</summary>
        public int CustomisationEyeMaterialIndex
        {
            get => AppearanceAccessors.GetCustomisationEyeMaterialIndex(in _handle);
            set => AppearanceAccessors.SetCustomisationEyeMaterialIndex(in _handle, value);
        }

        /// <summary>Index of the hair among available entries; -1 keeps the default.</summary>
        public int CustomisationHairIndex
        {
            get => AppearanceAccessors.GetCustomisationHairIndex(in _handle);
            set => AppearanceAccessors.SetCustomisationHairIndex(in _handle, value);
        }

        /// <summary>Index of the eyebrows among available entries; -1 keeps the default.</summary>
        public int CustomisationEyebrowsIndex
        {
            get => AppearanceAccessors.GetCustomisationEyebrowsIndex(in _handle);
            set => AppearanceAccessors.SetCustomisationEyebrowsIndex(in _handle, value);
        }

        /// <summary>Index of the mustache among available entries; -1 keeps the default.</summary>
        public int CustomisationMustacheIndex
        {
            get => AppearanceAccessors.GetCustomisationMustacheIndex(in _handle);
            set => AppearanceAccessors.SetCustomisationMustacheIndex(in _handle, value);
        }

        /// <summary>Index of the beard among available entries; -1 keeps the default.</summary>
        public int CustomisationBeardIndex
        {
            get => AppearanceAccessors.GetCustomisationBeardIndex(in _handle);
            set => AppearanceAccessors.SetCustomisationBeardIndex(in _handle, value);
        }

        /// <summary>The player-chosen character name.</summary>
        public NativeString256 Name
        {
            get => CharacterIdentityAccessors.GetName(in _handle);
            set => CharacterIdentityAccessors.SetName(in _handle, value);
        }

        /// <summary>The character's race, as a host-validated FormID.</summary>
        public FormId Race
        {
            get => CharacterIdentityAccessors.GetRace(in _handle);
            set => CharacterIdentityAccessors.SetRace(in _handle, value);
        }

        public bool IsFemale
        {
            get => CharacterIdentityAccessors.GetIsFemale(in _handle);
            set => CharacterIdentityAccessors.SetIsFemale(in _handle, value);
        }

        /// <summary>The character's class (or leveling origin), as a host-validated FormID.</summary>
        public FormId Class
        {
            get => CharacterIdentityAccessors.GetClass(in _handle);
            set => CharacterIdentityAccessors.SetClass(in _handle, value);
        }

        /// <summary>The character's birthsign, as a host-validated FormID.</summary>
        public FormId Birthsign
        {
            get => CharacterIdentityAccessors.GetBirthsign(in _handle);
            set => CharacterIdentityAccessors.SetBirthsign(in _handle, value);
        }

        public NetworkFormId CurrentPoison
        {
            get => EquipmentAccessors.GetCurrentPoison(in _handle);
            set => EquipmentAccessors.SetCurrentPoison(in _handle, value);
        }

        public bool IsServerSeeded
        {
            get => EquipmentAccessors.GetIsServerSeeded(in _handle);
            set => EquipmentAccessors.SetIsServerSeeded(in _handle, value);
        }

        /// <summary>Current health; at 0 the character dies.</summary>
        public float Hp
        {
            get => VitalsAccessors.GetHp(in _handle);
            set => VitalsAccessors.SetHp(in _handle, value);
        }

        /// <summary>Current magicka.</summary>
        public float Magicka
        {
            get => VitalsAccessors.GetMagicka(in _handle);
            set => VitalsAccessors.SetMagicka(in _handle, value);
        }

        public float Fatigue
        {
            get => VitalsAccessors.GetFatigue(in _handle);
            set => VitalsAccessors.SetFatigue(in _handle, value);
        }

        /// <summary>Maximum health before effects and modifiers.</summary>
        public float HpBase
        {
            get => VitalsAccessors.GetHpBase(in _handle);
            set => VitalsAccessors.SetHpBase(in _handle, value);
        }

        public float MagickaBase
        {
            get => VitalsAccessors.GetMagickaBase(in _handle);
            set => VitalsAccessors.SetMagickaBase(in _handle, value);
        }

        public float FatigueBase
        {
            get => VitalsAccessors.GetFatigueBase(in _handle);
            set => VitalsAccessors.SetFatigueBase(in _handle, value);
        }

        /// <summary>True while the character is involved in combat.</summary>
        public bool InCombat
        {
            get => PlayerActivityAccessors.GetInCombat(in _handle);
            set => PlayerActivityAccessors.SetInCombat(in _handle, value);
        }

        /// <summary>True while the character is talking to an NPC.</summary>
        public bool InDialogue
        {
            get => PlayerActivityAccessors.GetInDialogue(in _handle);
            set => PlayerActivityAccessors.SetInDialogue(in _handle, value);
        }

        /// <summary>True when another player has the character as their combat target.</summary>
        public bool DetectedByOtherPlayer
        {
            get => PlayerActivityAccessors.GetDetectedByOtherPlayer(in _handle);
            set => PlayerActivityAccessors.SetDetectedByOtherPlayer(in _handle, value);
        }

        /// <summary>The kind of cell this host classified the character's position as.</summary>
        public ParentCellKind ParentCellKind
        {
            get => ParentCellAccessors.GetKind(in _handle);
            set => ParentCellAccessors.SetKind(in _handle, value);
        }

        public int ParentCellX
        {
            get => ParentCellAccessors.GetX(in _handle);
            set => ParentCellAccessors.SetX(in _handle, value);
        }

        public int ParentCellY
        {
            get => ParentCellAccessors.GetY(in _handle);
            set => ParentCellAccessors.SetY(in _handle, value);
        }

        public NetworkFormId BaseId
        {
            get => BaseIdMixinAccessors.GetBaseId(in _handle);
            set => BaseIdMixinAccessors.SetBaseId(in _handle, value);
        }

        public ushort Level
        {
            get => LevelMixinAccessors.GetLevel(in _handle);
            set => LevelMixinAccessors.SetLevel(in _handle, value);
        }

        /// <summary>Whether the character carries a quiver (even an empty one).</summary>
        public bool HasQuiver
        {
            get => QuiverAccessors.GetHasQuiver(in _handle);
            set => QuiverAccessors.SetHasQuiver(in _handle, value);
        }

        /// <summary>Number of arrows currently in the quiver; 0 when there is no quiver.</summary>
        public int ArrowCount
        {
            get => QuiverAccessors.GetArrowCount(in _handle);
            set => QuiverAccessors.SetArrowCount(in _handle, value);
        }

        /// <summary>Gets this archetype's ordered <c>AnimActionSamples</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<SequencedSample>.ReadOnly GetAnimActionSamples() => AnimationStateAccessors.GetAnimActionSamples(in _handle);

        /// <summary>Replaces this archetype's ordered <c>AnimActionSamples</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void SetAnimActionSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>AnimActionSamples</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="AnimActionSamplesCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public SequencedSample GetAnimActionSamples(int index) => AnimationStateAccessors.GetAnimActionSamples(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>AnimActionSamples</c> list by index. Use <see cref="AddAnimActionSamples"/> or <see cref="InsertAnimActionSamples"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="AnimActionSamplesCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void SetAnimActionSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetAnimActionSamples(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>AnimActionSamples</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsAnimActionSamples(in SequencedSample value) => AnimationStateAccessors.ContainsAnimActionSamples(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>AnimActionSamples</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void AddAnimActionSamples(in SequencedSample value) => AnimationStateAccessors.AddAnimActionSamples(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>AnimActionSamples</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="AnimActionSamplesCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void InsertAnimActionSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertAnimActionSamples(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>AnimActionSamples</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="AnimActionSamplesCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.AnimActionSamples")]
        public SequencedSample RemoveAtAnimActionSamples(int index) => AnimationStateAccessors.RemoveAtAnimActionSamples(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>AnimActionSamples</c> list.</summary>
        [Changes("AnimationState.Field.AnimActionSamples")]
        public void ClearAnimActionSamples() => AnimationStateAccessors.ClearAnimActionSamples(in _handle);

        /// <summary>Gets this archetype's ordered <c>GameplayTags</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<NativeString256>.ReadOnly GetGameplayTags() => AnimationStateAccessors.GetGameplayTags(in _handle);

        /// <summary>Replaces this archetype's ordered <c>GameplayTags</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.GameplayTags")]
        public void SetGameplayTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetGameplayTags(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>GameplayTags</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="GameplayTagsCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public NativeString256 GetGameplayTags(int index) => AnimationStateAccessors.GetGameplayTags(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>GameplayTags</c> list by index. Use <see cref="AddGameplayTags"/> or <see cref="InsertGameplayTags"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="GameplayTagsCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.GameplayTags")]
        public void SetGameplayTags(int index, in NativeString256 value) => AnimationStateAccessors.SetGameplayTags(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>GameplayTags</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsGameplayTags(in NativeString256 value) => AnimationStateAccessors.ContainsGameplayTags(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>GameplayTags</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.GameplayTags")]
        public void AddGameplayTags(in NativeString256 value) => AnimationStateAccessors.AddGameplayTags(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>GameplayTags</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="GameplayTagsCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.GameplayTags")]
        public void InsertGameplayTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertGameplayTags(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>GameplayTags</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="GameplayTagsCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.GameplayTags")]
        public NativeString256 RemoveAtGameplayTags(int index) => AnimationStateAccessors.RemoveAtGameplayTags(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>GameplayTags</c> list.</summary>
        [Changes("AnimationState.Field.GameplayTags")]
        public void ClearGameplayTags() => AnimationStateAccessors.ClearGameplayTags(in _handle);

        /// <summary>Gets this archetype's ordered <c>AnimTags</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<NativeString256>.ReadOnly GetAnimTags() => AnimationStateAccessors.GetAnimTags(in _handle);

        /// <summary>Replaces this archetype's ordered <c>AnimTags</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.AnimTags")]
        public void SetAnimTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAnimTags(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>AnimTags</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="AnimTagsCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public NativeString256 GetAnimTags(int index) => AnimationStateAccessors.GetAnimTags(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>AnimTags</c> list by index. Use <see cref="AddAnimTags"/> or <see cref="InsertAnimTags"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="AnimTagsCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.AnimTags")]
        public void SetAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.SetAnimTags(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>AnimTags</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsAnimTags(in NativeString256 value) => AnimationStateAccessors.ContainsAnimTags(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>AnimTags</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.AnimTags")]
        public void AddAnimTags(in NativeString256 value) => AnimationStateAccessors.AddAnimTags(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>AnimTags</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="AnimTagsCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.AnimTags")]
        public void InsertAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertAnimTags(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>AnimTags</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="AnimTagsCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.AnimTags")]
        public NativeString256 RemoveAtAnimTags(int index) => AnimationStateAccessors.RemoveAtAnimTags(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>AnimTags</c> list.</summary>
        [Changes("AnimationState.Field.AnimTags")]
        public void ClearAnimTags() => AnimationStateAccessors.ClearAnimTags(in _handle);

        /// <summary>Gets this archetype's ordered <c>LastAnimTags</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<NativeString256>.ReadOnly GetLastAnimTags() => AnimationStateAccessors.GetLastAnimTags(in _handle);

        /// <summary>Replaces this archetype's ordered <c>LastAnimTags</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.LastAnimTags")]
        public void SetLastAnimTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetLastAnimTags(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>LastAnimTags</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="LastAnimTagsCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public NativeString256 GetLastAnimTags(int index) => AnimationStateAccessors.GetLastAnimTags(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>LastAnimTags</c> list by index. Use <see cref="AddLastAnimTags"/> or <see cref="InsertLastAnimTags"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="LastAnimTagsCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.LastAnimTags")]
        public void SetLastAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.SetLastAnimTags(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>LastAnimTags</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsLastAnimTags(in NativeString256 value) => AnimationStateAccessors.ContainsLastAnimTags(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>LastAnimTags</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.LastAnimTags")]
        public void AddLastAnimTags(in NativeString256 value) => AnimationStateAccessors.AddLastAnimTags(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>LastAnimTags</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="LastAnimTagsCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.LastAnimTags")]
        public void InsertLastAnimTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertLastAnimTags(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>LastAnimTags</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="LastAnimTagsCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.LastAnimTags")]
        public NativeString256 RemoveAtLastAnimTags(int index) => AnimationStateAccessors.RemoveAtLastAnimTags(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>LastAnimTags</c> list.</summary>
        [Changes("AnimationState.Field.LastAnimTags")]
        public void ClearLastAnimTags() => AnimationStateAccessors.ClearLastAnimTags(in _handle);

        /// <summary>Gets this archetype's ordered <c>AttackingTags</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<NativeString256>.ReadOnly GetAttackingTags() => AnimationStateAccessors.GetAttackingTags(in _handle);

        /// <summary>Replaces this archetype's ordered <c>AttackingTags</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.AttackingTags")]
        public void SetAttackingTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetAttackingTags(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>AttackingTags</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="AttackingTagsCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public NativeString256 GetAttackingTags(int index) => AnimationStateAccessors.GetAttackingTags(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>AttackingTags</c> list by index. Use <see cref="AddAttackingTags"/> or <see cref="InsertAttackingTags"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="AttackingTagsCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.AttackingTags")]
        public void SetAttackingTags(int index, in NativeString256 value) => AnimationStateAccessors.SetAttackingTags(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>AttackingTags</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsAttackingTags(in NativeString256 value) => AnimationStateAccessors.ContainsAttackingTags(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>AttackingTags</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.AttackingTags")]
        public void AddAttackingTags(in NativeString256 value) => AnimationStateAccessors.AddAttackingTags(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>AttackingTags</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="AttackingTagsCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.AttackingTags")]
        public void InsertAttackingTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertAttackingTags(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>AttackingTags</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="AttackingTagsCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.AttackingTags")]
        public NativeString256 RemoveAtAttackingTags(int index) => AnimationStateAccessors.RemoveAtAttackingTags(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>AttackingTags</c> list.</summary>
        [Changes("AnimationState.Field.AttackingTags")]
        public void ClearAttackingTags() => AnimationStateAccessors.ClearAttackingTags(in _handle);

        /// <summary>Gets this archetype's ordered <c>BlockingTags</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<NativeString256>.ReadOnly GetBlockingTags() => AnimationStateAccessors.GetBlockingTags(in _handle);

        /// <summary>Replaces this archetype's ordered <c>BlockingTags</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.BlockingTags")]
        public void SetBlockingTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetBlockingTags(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>BlockingTags</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="BlockingTagsCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public NativeString256 GetBlockingTags(int index) => AnimationStateAccessors.GetBlockingTags(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>BlockingTags</c> list by index. Use <see cref="AddBlockingTags"/> or <see cref="InsertBlockingTags"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="BlockingTagsCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.BlockingTags")]
        public void SetBlockingTags(int index, in NativeString256 value) => AnimationStateAccessors.SetBlockingTags(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>BlockingTags</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsBlockingTags(in NativeString256 value) => AnimationStateAccessors.ContainsBlockingTags(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>BlockingTags</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.BlockingTags")]
        public void AddBlockingTags(in NativeString256 value) => AnimationStateAccessors.AddBlockingTags(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>BlockingTags</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="BlockingTagsCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.BlockingTags")]
        public void InsertBlockingTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertBlockingTags(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>BlockingTags</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="BlockingTagsCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.BlockingTags")]
        public NativeString256 RemoveAtBlockingTags(int index) => AnimationStateAccessors.RemoveAtBlockingTags(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>BlockingTags</c> list.</summary>
        [Changes("AnimationState.Field.BlockingTags")]
        public void ClearBlockingTags() => AnimationStateAccessors.ClearBlockingTags(in _handle);

        /// <summary>Gets this archetype's ordered <c>EquipUnequipTags</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<NativeString256>.ReadOnly GetEquipUnequipTags() => AnimationStateAccessors.GetEquipUnequipTags(in _handle);

        /// <summary>Replaces this archetype's ordered <c>EquipUnequipTags</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void SetEquipUnequipTags(in NativeList<NativeString256> value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>EquipUnequipTags</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="EquipUnequipTagsCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public NativeString256 GetEquipUnequipTags(int index) => AnimationStateAccessors.GetEquipUnequipTags(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>EquipUnequipTags</c> list by index. Use <see cref="AddEquipUnequipTags"/> or <see cref="InsertEquipUnequipTags"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="EquipUnequipTagsCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void SetEquipUnequipTags(int index, in NativeString256 value) => AnimationStateAccessors.SetEquipUnequipTags(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>EquipUnequipTags</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsEquipUnequipTags(in NativeString256 value) => AnimationStateAccessors.ContainsEquipUnequipTags(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>EquipUnequipTags</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void AddEquipUnequipTags(in NativeString256 value) => AnimationStateAccessors.AddEquipUnequipTags(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>EquipUnequipTags</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="EquipUnequipTagsCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void InsertEquipUnequipTags(int index, in NativeString256 value) => AnimationStateAccessors.InsertEquipUnequipTags(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>EquipUnequipTags</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="EquipUnequipTagsCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public NativeString256 RemoveAtEquipUnequipTags(int index) => AnimationStateAccessors.RemoveAtEquipUnequipTags(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>EquipUnequipTags</c> list.</summary>
        [Changes("AnimationState.Field.EquipUnequipTags")]
        public void ClearEquipUnequipTags() => AnimationStateAccessors.ClearEquipUnequipTags(in _handle);

        /// <summary>Gets this archetype's ordered <c>CastingRequestSamples</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<SequencedSample>.ReadOnly GetCastingRequestSamples() => AnimationStateAccessors.GetCastingRequestSamples(in _handle);

        /// <summary>Replaces this archetype's ordered <c>CastingRequestSamples</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void SetCastingRequestSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>CastingRequestSamples</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="CastingRequestSamplesCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public SequencedSample GetCastingRequestSamples(int index) => AnimationStateAccessors.GetCastingRequestSamples(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>CastingRequestSamples</c> list by index. Use <see cref="AddCastingRequestSamples"/> or <see cref="InsertCastingRequestSamples"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="CastingRequestSamplesCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void SetCastingRequestSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetCastingRequestSamples(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>CastingRequestSamples</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsCastingRequestSamples(in SequencedSample value) => AnimationStateAccessors.ContainsCastingRequestSamples(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>CastingRequestSamples</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void AddCastingRequestSamples(in SequencedSample value) => AnimationStateAccessors.AddCastingRequestSamples(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>CastingRequestSamples</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="CastingRequestSamplesCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void InsertCastingRequestSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertCastingRequestSamples(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>CastingRequestSamples</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="CastingRequestSamplesCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public SequencedSample RemoveAtCastingRequestSamples(int index) => AnimationStateAccessors.RemoveAtCastingRequestSamples(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>CastingRequestSamples</c> list.</summary>
        [Changes("AnimationState.Field.CastingRequestSamples")]
        public void ClearCastingRequestSamples() => AnimationStateAccessors.ClearCastingRequestSamples(in _handle);

        /// <summary>Gets this archetype's ordered <c>MeleeMontageSamples</c> list.</summary>
        /// <returns>A read-only view of the list's elements in order; valid only until the list is next modified or the entity is deleted.</returns>
        public NativeList<SequencedSample>.ReadOnly GetMeleeMontageSamples() => AnimationStateAccessors.GetMeleeMontageSamples(in _handle);

        /// <summary>Replaces this archetype's ordered <c>MeleeMontageSamples</c> list.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void SetMeleeMontageSamples(in NativeList<SequencedSample> value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, in value);

        /// <summary>Reads one element from this archetype's ordered <c>MeleeMontageSamples</c> list by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="MeleeMontageSamplesCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public SequencedSample GetMeleeMontageSamples(int index) => AnimationStateAccessors.GetMeleeMontageSamples(in _handle, index);

        /// <summary>Overwrites one element of this archetype's ordered <c>MeleeMontageSamples</c> list by index. Use <see cref="AddMeleeMontageSamples"/> or <see cref="InsertMeleeMontageSamples"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="MeleeMontageSamplesCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void SetMeleeMontageSamples(int index, in SequencedSample value) => AnimationStateAccessors.SetMeleeMontageSamples(in _handle, index, in value);

        /// <summary>Determines whether this archetype's ordered <c>MeleeMontageSamples</c> list contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsMeleeMontageSamples(in SequencedSample value) => AnimationStateAccessors.ContainsMeleeMontageSamples(in _handle, in value);

        /// <summary>Appends a value to this archetype's ordered <c>MeleeMontageSamples</c> list.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void AddMeleeMontageSamples(in SequencedSample value) => AnimationStateAccessors.AddMeleeMontageSamples(in _handle, in value);

        /// <summary>Inserts a value into this archetype's ordered <c>MeleeMontageSamples</c> list at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="MeleeMontageSamplesCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void InsertMeleeMontageSamples(int index, in SequencedSample value) => AnimationStateAccessors.InsertMeleeMontageSamples(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from this archetype's ordered <c>MeleeMontageSamples</c> list.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="MeleeMontageSamplesCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public SequencedSample RemoveAtMeleeMontageSamples(int index) => AnimationStateAccessors.RemoveAtMeleeMontageSamples(in _handle, index);

        /// <summary>Clears this archetype's ordered <c>MeleeMontageSamples</c> list.</summary>
        [Changes("AnimationState.Field.MeleeMontageSamples")]
        public void ClearMeleeMontageSamples() => AnimationStateAccessors.ClearMeleeMontageSamples(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>AnimActionSamples</c> list.</summary>
        public int AnimActionSamplesCount => AnimationStateAccessors.AnimActionSamplesCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>GameplayTags</c> list.</summary>
        public int GameplayTagsCount => AnimationStateAccessors.GameplayTagsCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>AnimTags</c> list.</summary>
        public int AnimTagsCount => AnimationStateAccessors.AnimTagsCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>LastAnimTags</c> list.</summary>
        public int LastAnimTagsCount => AnimationStateAccessors.LastAnimTagsCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>AttackingTags</c> list.</summary>
        public int AttackingTagsCount => AnimationStateAccessors.AttackingTagsCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>BlockingTags</c> list.</summary>
        public int BlockingTagsCount => AnimationStateAccessors.BlockingTagsCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>EquipUnequipTags</c> list.</summary>
        public int EquipUnequipTagsCount => AnimationStateAccessors.EquipUnequipTagsCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>CastingRequestSamples</c> list.</summary>
        public int CastingRequestSamplesCount => AnimationStateAccessors.CastingRequestSamplesCount(in _handle);

        /// <summary>The current number of elements in this archetype's ordered <c>MeleeMontageSamples</c> list.</summary>
        public int MeleeMontageSamplesCount => AnimationStateAccessors.MeleeMontageSamplesCount(in _handle);

        /// <summary>Gets this archetype's keyed <c>FaceMorph</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetFaceMorph() => AppearanceAccessors.GetFaceMorph(in _handle);

        /// <summary>Replaces this archetype's keyed <c>FaceMorph</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("Appearance.Field.FaceMorph")]
        public void SetFaceMorph(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetFaceMorph(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>FaceMorph</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public float GetFaceMorph(in NativeString256 key) => AppearanceAccessors.GetFaceMorph(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>FaceMorph</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("Appearance.Field.FaceMorph")]
        public void SetFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.SetFaceMorph(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>FaceMorph</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsFaceMorphKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMorphKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>FaceMorph</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.ContainsFaceMorph(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>FaceMorph</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetFaceMorphValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetFaceMorphValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>FaceMorph</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("Appearance.Field.FaceMorph")]
        public bool AddFaceMorph(in NativeString256 key, in float value) => AppearanceAccessors.AddFaceMorph(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>FaceMorph</c> collection.</summary>
        [Changes("Appearance.Field.FaceMorph")]
        public void ClearFaceMorph() => AppearanceAccessors.ClearFaceMorph(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>FaceMorph</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("Appearance.Field.FaceMorph")]
        public bool RemoveFaceMorph(in NativeString256 key) => AppearanceAccessors.RemoveFaceMorph(in _handle, in key);

        /// <summary>Gets this archetype's keyed <c>SkinParam</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetSkinParam() => AppearanceAccessors.GetSkinParam(in _handle);

        /// <summary>Replaces this archetype's keyed <c>SkinParam</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("Appearance.Field.SkinParam")]
        public void SetSkinParam(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetSkinParam(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>SkinParam</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public float GetSkinParam(in NativeString256 key) => AppearanceAccessors.GetSkinParam(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>SkinParam</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("Appearance.Field.SkinParam")]
        public void SetSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.SetSkinParam(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>SkinParam</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSkinParamKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinParamKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>SkinParam</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.ContainsSkinParam(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>SkinParam</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetSkinParamValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetSkinParamValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>SkinParam</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("Appearance.Field.SkinParam")]
        public bool AddSkinParam(in NativeString256 key, in float value) => AppearanceAccessors.AddSkinParam(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>SkinParam</c> collection.</summary>
        [Changes("Appearance.Field.SkinParam")]
        public void ClearSkinParam() => AppearanceAccessors.ClearSkinParam(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>SkinParam</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("Appearance.Field.SkinParam")]
        public bool RemoveSkinParam(in NativeString256 key) => AppearanceAccessors.RemoveSkinParam(in _handle, in key);

        /// <summary>Gets this archetype's keyed <c>SkinColor</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<NativeString256, Vector4, NativeStringHash256>.ReadOnly GetSkinColor() => AppearanceAccessors.GetSkinColor(in _handle);

        /// <summary>Replaces this archetype's keyed <c>SkinColor</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("Appearance.Field.SkinColor")]
        public void SetSkinColor(in NativeDictionary<NativeString256, Vector4, NativeStringHash256> value) => AppearanceAccessors.SetSkinColor(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>SkinColor</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public Vector4 GetSkinColor(in NativeString256 key) => AppearanceAccessors.GetSkinColor(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>SkinColor</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("Appearance.Field.SkinColor")]
        public void SetSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.SetSkinColor(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>SkinColor</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSkinColorKey(in NativeString256 key) => AppearanceAccessors.ContainsSkinColorKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>SkinColor</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.ContainsSkinColor(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>SkinColor</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetSkinColorValue(in NativeString256 key, out Vector4 value) => AppearanceAccessors.TryGetSkinColorValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>SkinColor</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("Appearance.Field.SkinColor")]
        public bool AddSkinColor(in NativeString256 key, in Vector4 value) => AppearanceAccessors.AddSkinColor(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>SkinColor</c> collection.</summary>
        [Changes("Appearance.Field.SkinColor")]
        public void ClearSkinColor() => AppearanceAccessors.ClearSkinColor(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>SkinColor</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("Appearance.Field.SkinColor")]
        public bool RemoveSkinColor(in NativeString256 key) => AppearanceAccessors.RemoveSkinColor(in _handle, in key);

        /// <summary>Gets this archetype's keyed <c>BoneScaling</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<NativeString256, float, NativeStringHash256>.ReadOnly GetBoneScaling() => AppearanceAccessors.GetBoneScaling(in _handle);

        /// <summary>Replaces this archetype's keyed <c>BoneScaling</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("Appearance.Field.BoneScaling")]
        public void SetBoneScaling(in NativeDictionary<NativeString256, float, NativeStringHash256> value) => AppearanceAccessors.SetBoneScaling(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>BoneScaling</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public float GetBoneScaling(in NativeString256 key) => AppearanceAccessors.GetBoneScaling(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>BoneScaling</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("Appearance.Field.BoneScaling")]
        public void SetBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.SetBoneScaling(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>BoneScaling</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsBoneScalingKey(in NativeString256 key) => AppearanceAccessors.ContainsBoneScalingKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>BoneScaling</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.ContainsBoneScaling(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>BoneScaling</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetBoneScalingValue(in NativeString256 key, out float value) => AppearanceAccessors.TryGetBoneScalingValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>BoneScaling</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("Appearance.Field.BoneScaling")]
        public bool AddBoneScaling(in NativeString256 key, in float value) => AppearanceAccessors.AddBoneScaling(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>BoneScaling</c> collection.</summary>
        [Changes("Appearance.Field.BoneScaling")]
        public void ClearBoneScaling() => AppearanceAccessors.ClearBoneScaling(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>BoneScaling</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("Appearance.Field.BoneScaling")]
        public bool RemoveBoneScaling(in NativeString256 key) => AppearanceAccessors.RemoveBoneScaling(in _handle, in key);

        /// <summary>Gets this archetype's keyed <c>FaceMatOverride</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<NativeString256, NativeString256, NativeStringHash256>.ReadOnly GetFaceMatOverride() => AppearanceAccessors.GetFaceMatOverride(in _handle);

        /// <summary>Replaces this archetype's keyed <c>FaceMatOverride</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("Appearance.Field.FaceMatOverride")]
        public void SetFaceMatOverride(in NativeDictionary<NativeString256, NativeString256, NativeStringHash256> value) => AppearanceAccessors.SetFaceMatOverride(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>FaceMatOverride</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public NativeString256 GetFaceMatOverride(in NativeString256 key) => AppearanceAccessors.GetFaceMatOverride(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>FaceMatOverride</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("Appearance.Field.FaceMatOverride")]
        public void SetFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.SetFaceMatOverride(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>FaceMatOverride</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsFaceMatOverrideKey(in NativeString256 key) => AppearanceAccessors.ContainsFaceMatOverrideKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>FaceMatOverride</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.ContainsFaceMatOverride(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>FaceMatOverride</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetFaceMatOverrideValue(in NativeString256 key, out NativeString256 value) => AppearanceAccessors.TryGetFaceMatOverrideValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>FaceMatOverride</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("Appearance.Field.FaceMatOverride")]
        public bool AddFaceMatOverride(in NativeString256 key, in NativeString256 value) => AppearanceAccessors.AddFaceMatOverride(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>FaceMatOverride</c> collection.</summary>
        [Changes("Appearance.Field.FaceMatOverride")]
        public void ClearFaceMatOverride() => AppearanceAccessors.ClearFaceMatOverride(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>FaceMatOverride</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("Appearance.Field.FaceMatOverride")]
        public bool RemoveFaceMatOverride(in NativeString256 key) => AppearanceAccessors.RemoveFaceMatOverride(in _handle, in key);

        /// <summary>The current number of entries in this archetype's keyed <c>FaceMorph</c> collection.</summary>
        public int FaceMorphCount => AppearanceAccessors.FaceMorphCount(in _handle);

        /// <summary>The current number of entries in this archetype's keyed <c>SkinParam</c> collection.</summary>
        public int SkinParamCount => AppearanceAccessors.SkinParamCount(in _handle);

        /// <summary>The current number of entries in this archetype's keyed <c>SkinColor</c> collection.</summary>
        public int SkinColorCount => AppearanceAccessors.SkinColorCount(in _handle);

        /// <summary>The current number of entries in this archetype's keyed <c>BoneScaling</c> collection.</summary>
        public int BoneScalingCount => AppearanceAccessors.BoneScalingCount(in _handle);

        /// <summary>The current number of entries in this archetype's keyed <c>FaceMatOverride</c> collection.</summary>
        public int FaceMatOverrideCount => AppearanceAccessors.FaceMatOverrideCount(in _handle);

        /// <summary>The player's current inventory.</summary>
        public NativeList<InventoryEntry>.ReadOnly GetItems() => EquipmentAccessors.GetItems(in _handle);

        /// <summary>Replaces the player's current inventory.</summary>
        /// <param name="value">The list whose elements to copy in; its order is preserved.</param>
        [Changes("Equipment.Field.Items")]
        public void SetItems(in NativeList<InventoryEntry> value) => EquipmentAccessors.SetItems(in _handle, in value);

        /// <summary>Reads one element from the player's current inventory by index.</summary>
        /// <param name="index">The zero-based index to read; must be less than <see cref="ItemsCount"/>.</param>
        /// <returns>The element at <paramref name="index"/>.</returns>
        public InventoryEntry GetItems(int index) => EquipmentAccessors.GetItems(in _handle, index);

        /// <summary>Overwrites one element of the player's current inventory by index. Use <see cref="AddItems"/> or <see cref="InsertItems"/> to change the list's arity.</summary>
        /// <param name="index">The zero-based index to overwrite; must be less than <see cref="ItemsCount"/>.</param>
        /// <param name="value">The replacement element.</param>
        [Changes("Equipment.Field.Items")]
        public void SetItems(int index, in InventoryEntry value) => EquipmentAccessors.SetItems(in _handle, index, in value);

        /// <summary>Determines whether the player's current inventory contains a matching element.</summary>
        /// <param name="value">The element to search for.</param>
        /// <returns><see langword="true"/> if the list contains a matching element.</returns>
        public bool ContainsItems(in InventoryEntry value) => EquipmentAccessors.ContainsItems(in _handle, in value);

        /// <summary>Appends a value to the player's current inventory.</summary>
        /// <param name="value">The value to append.</param>
        [Changes("Equipment.Field.Items")]
        public void AddItems(in InventoryEntry value) => EquipmentAccessors.AddItems(in _handle, in value);

        /// <summary>Inserts a value into the player's current inventory at the specified index.</summary>
        /// <param name="index">The zero-based insertion index; must be at or before <see cref="ItemsCount"/>.</param>
        /// <param name="value">The value to insert.</param>
        [Changes("Equipment.Field.Items")]
        public void InsertItems(int index, in InventoryEntry value) => EquipmentAccessors.InsertItems(in _handle, index, in value);

        /// <summary>Removes the element at the specified index from the player's current inventory.</summary>
        /// <param name="index">The zero-based index to remove; must be less than <see cref="ItemsCount"/>.</param>
        /// <returns>The removed element.</returns>
        [Changes("Equipment.Field.Items")]
        public InventoryEntry RemoveAtItems(int index) => EquipmentAccessors.RemoveAtItems(in _handle, index);

        /// <summary>Clears the player's current inventory.</summary>
        [Changes("Equipment.Field.Items")]
        public void ClearItems() => EquipmentAccessors.ClearItems(in _handle);

        /// <summary>The current number of elements in the player's current inventory.</summary>
        public int ItemsCount => EquipmentAccessors.ItemsCount(in _handle);

        /// <summary>Whether the character is currently dead.</summary>
        public bool IsDead => VitalsAccessors.Computed.IsDead(_handle);

        /// <summary>Gets this archetype's keyed <c>Attribute</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<byte, float, ByteHash>.ReadOnly GetEffectAttribute() => EffectsAttributesAccessors.GetAttribute(in _handle);

        /// <summary>Replaces this archetype's keyed <c>Attribute</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("EffectsAttributes.Field.Attribute")]
        public void SetEffectAttribute(in NativeDictionary<byte, float, ByteHash> value) => EffectsAttributesAccessors.SetAttribute(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public float GetEffectAttribute(in byte key) => EffectsAttributesAccessors.GetAttribute(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>Attribute</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("EffectsAttributes.Field.Attribute")]
        public void SetEffectAttribute(in byte key, in float value) => EffectsAttributesAccessors.SetAttribute(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>Attribute</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsEffectAttributeKey(in byte key) => EffectsAttributesAccessors.ContainsAttributeKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>Attribute</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsEffectAttribute(in byte key, in float value) => EffectsAttributesAccessors.ContainsAttribute(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetEffectAttributeValue(in byte key, out float value) => EffectsAttributesAccessors.TryGetAttributeValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("EffectsAttributes.Field.Attribute")]
        public bool AddEffectAttribute(in byte key, in float value) => EffectsAttributesAccessors.AddAttribute(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>Attribute</c> collection.</summary>
        [Changes("EffectsAttributes.Field.Attribute")]
        public void ClearEffectAttribute() => EffectsAttributesAccessors.ClearAttribute(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("EffectsAttributes.Field.Attribute")]
        public bool RemoveEffectAttribute(in byte key) => EffectsAttributesAccessors.RemoveAttribute(in _handle, in key);

        /// <summary>The current number of entries in this archetype's keyed <c>Attribute</c> collection.</summary>
        public int EffectAttributeCount => EffectsAttributesAccessors.AttributeCount(in _handle);

        /// <summary>Gets this archetype's keyed <c>Attribute</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<byte, float, ByteHash>.ReadOnly GetSkillAttribute() => SkillAttributesAccessors.GetAttribute(in _handle);

        /// <summary>Replaces this archetype's keyed <c>Attribute</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("SkillAttributes.Field.Attribute")]
        public void SetSkillAttribute(in NativeDictionary<byte, float, ByteHash> value) => SkillAttributesAccessors.SetAttribute(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public float GetSkillAttribute(in byte key) => SkillAttributesAccessors.GetAttribute(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>Attribute</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("SkillAttributes.Field.Attribute")]
        public void SetSkillAttribute(in byte key, in float value) => SkillAttributesAccessors.SetAttribute(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>Attribute</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSkillAttributeKey(in byte key) => SkillAttributesAccessors.ContainsAttributeKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>Attribute</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSkillAttribute(in byte key, in float value) => SkillAttributesAccessors.ContainsAttribute(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetSkillAttributeValue(in byte key, out float value) => SkillAttributesAccessors.TryGetAttributeValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("SkillAttributes.Field.Attribute")]
        public bool AddSkillAttribute(in byte key, in float value) => SkillAttributesAccessors.AddAttribute(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>Attribute</c> collection.</summary>
        [Changes("SkillAttributes.Field.Attribute")]
        public void ClearSkillAttribute() => SkillAttributesAccessors.ClearAttribute(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("SkillAttributes.Field.Attribute")]
        public bool RemoveSkillAttribute(in byte key) => SkillAttributesAccessors.RemoveAttribute(in _handle, in key);

        /// <summary>The current number of entries in this archetype's keyed <c>Attribute</c> collection.</summary>
        public int SkillAttributeCount => SkillAttributesAccessors.AttributeCount(in _handle);

        /// <summary>Gets this archetype's keyed <c>Attribute</c> entries.</summary>
        /// <returns>A read-only view of the dictionary's entries; valid only until the dictionary is next modified or the entity is deleted.</returns>
        public NativeDictionary<byte, float, ByteHash>.ReadOnly GetSocialAttribute() => SocialAttributesAccessors.GetAttribute(in _handle);

        /// <summary>Replaces this archetype's keyed <c>Attribute</c> entries.</summary>
        /// <param name="value">The dictionary whose entries to copy in.</param>
        [Changes("SocialAttributes.Field.Attribute")]
        public void SetSocialAttribute(in NativeDictionary<byte, float, ByteHash> value) => SocialAttributesAccessors.SetAttribute(in _handle, in value);

        /// <summary>Reads the value stored at a key in this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to look up.</param>
        /// <returns>The stored value.</returns>
        /// <remarks>Throws <see cref="System.Collections.Generic.KeyNotFoundException"/> if no entry with <paramref name="key"/> exists.</remarks>
        public float GetSocialAttribute(in byte key) => SocialAttributesAccessors.GetAttribute(in _handle, in key);

        /// <summary>Sets the value stored at a key in this archetype's keyed <c>Attribute</c> collection, adding the entry if it does not exist.</summary>
        /// <param name="key">The key to set.</param>
        /// <param name="value">The value to store.</param>
        [Changes("SocialAttributes.Field.Attribute")]
        public void SetSocialAttribute(in byte key, in float value) => SocialAttributesAccessors.SetAttribute(in _handle, in key, in value);

        /// <summary>Determines whether this archetype's keyed <c>Attribute</c> collection contains an entry with the specified key.</summary>
        /// <param name="key">The key to locate.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSocialAttributeKey(in byte key) => SocialAttributesAccessors.ContainsAttributeKey(in _handle, in key);

        /// <summary>Determines whether this archetype's keyed <c>Attribute</c> collection contains the specified key and value pair.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">The value to compare against the value associated with <paramref name="key"/>.</param>
        /// <returns><see langword="true"/> if the collection contains a value with both <paramref name="key"/> and <paramref name="value"/>; otherwise, <see langword="false"/>.</returns>
        public bool ContainsSocialAttribute(in byte key, in float value) => SocialAttributesAccessors.ContainsAttribute(in _handle, in key, in value);

        /// <summary>Gets the value associated with the specified key from this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to locate.</param>
        /// <param name="value">On return, the value associated with <paramref name="key"/> when found; otherwise, the default value.</param>
        /// <returns><see langword="true"/> if the collection contains an entry with <paramref name="key"/>; otherwise, <see langword="false"/>.</returns>
        public bool TryGetSocialAttributeValue(in byte key, out float value) => SocialAttributesAccessors.TryGetAttributeValue(in _handle, in key, out value);

        /// <summary>Adds an entry to this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key to add.</param>
        /// <param name="value">The value to add.</param>
        /// <returns>Always <see langword="true"/> when the entry is added; adding an existing key replaces its value.</returns>
        [Changes("SocialAttributes.Field.Attribute")]
        public bool AddSocialAttribute(in byte key, in float value) => SocialAttributesAccessors.AddAttribute(in _handle, in key, in value);

        /// <summary>Clears this archetype's keyed <c>Attribute</c> collection.</summary>
        [Changes("SocialAttributes.Field.Attribute")]
        public void ClearSocialAttribute() => SocialAttributesAccessors.ClearAttribute(in _handle);

        /// <summary>Removes an entry from this archetype's keyed <c>Attribute</c> collection.</summary>
        /// <param name="key">The key of the entry to remove.</param>
        /// <returns><see langword="true"/> if an entry was removed; otherwise, <see langword="false"/>.</returns>
        [Changes("SocialAttributes.Field.Attribute")]
        public bool RemoveSocialAttribute(in byte key) => SocialAttributesAccessors.RemoveAttribute(in _handle, in key);

        /// <summary>The current number of entries in this archetype's keyed <c>Attribute</c> collection.</summary>
        public int SocialAttributeCount => SocialAttributesAccessors.AttributeCount(in _handle);

        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(MainCharacterAccessors.Components, handler);
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(MainCharacterAccessors.Components, handler);
    }
}
