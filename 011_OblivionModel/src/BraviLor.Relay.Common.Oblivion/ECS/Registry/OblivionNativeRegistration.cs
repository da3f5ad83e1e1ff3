/*
 * Registers the Oblivion component types with an INativeComponentRegistry. Register makes one
 * RegisterComponent call per type in a single pass. The class implements
 * INativeComponentRegistration and carries GenerateMethodProxy.
 */
using BraviLor.Api.ECS.Registry;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace BraviLor.Relay.Common.Oblivion.ECS.Registry;

[GenerateMethodProxy()]
internal class OblivionNativeRegistration : INativeComponentRegistration
{
    // Cell components are NOT registered in the plugin's ECS world.

    public void Register(INativeComponentRegistry registry)
    {
        // Player
        registry.RegisterComponent<MainCharacterComponent>();

        // Appearance/identity components
        registry.RegisterComponent<NicknameComponent>();

        // Animation/movement components
        registry.RegisterComponent<AnimationMovementComponent>();
        registry.RegisterComponent<AnimationStateComponent>();
        registry.RegisterComponent<TransformComponent>();
        // Appearance/identity components
        registry.RegisterComponent<AppearanceComponent>();
        registry.RegisterComponent<CharacterIdentityComponent>();
        registry.RegisterComponent<EquipmentComponent>();
        registry.RegisterComponent<VitalsComponent>();
        // Dynamic player activity
        registry.RegisterComponent<PlayerActivityComponent>();
        // Creature stats
        registry.RegisterComponent<EffectsAttributesComponent>();
        registry.RegisterComponent<SkillAttributesComponent>();
        registry.RegisterComponent<SocialAttributesComponent>();
        // Reference identity
        registry.RegisterComponent<ParentCellComponent>();
        // BaseIdComponent and RefIdComponent are two of the five components every placed-object
        // archetype in OblivionComponentUtils uses. The main-character layout uses BaseIdComponent
        // without RefIdComponent.
        registry.RegisterComponent<BaseIdComponent>();
        registry.RegisterComponent<RefIdComponent>();
        registry.RegisterComponent<StackCountComponent>();
        registry.RegisterComponent<DroppedItemExtraDataComponent>();
        registry.RegisterComponent<FloraComponent>();
        registry.RegisterComponent<LockComponent>();
        registry.RegisterComponent<DoorwayComponent>();
        registry.RegisterComponent<QuiverComponent>();
        registry.RegisterComponent<SpellFormComponent>();
        registry.RegisterComponent<AlchemyFormComponent>();
        registry.RegisterComponent<EnchantedItemFormComponent>();
        // Registration is kept apart from the archetype lists. Dialogue, journal, time, weather,
        // world state, spoken topics, difficulty and scaling are registered here but appear in
        // none of the OblivionComponentUtils layouts, and the same holds for NicknameComponent.
        registry.RegisterComponent<DialogueComponent>();
        registry.RegisterComponent<JournalComponent>();
        registry.RegisterComponent<TimeComponent>();
        registry.RegisterComponent<WeatherComponent>();
        registry.RegisterComponent<WorldStateComponent>();
        registry.RegisterComponent<SpokenTopicsComponent>();
        registry.RegisterComponent<DifficultyComponent>();
        registry.RegisterComponent<ScalingComponent>();
        // The AI intent and state pair is used only by the plain NPC layout, not by the summon
        // layout.
        registry.RegisterComponent<AiIntentComponent>();
        registry.RegisterComponent<AiStateComponent>();
        registry.RegisterComponent<ScriptPolicyComponent>();
        // ScriptPolicyDefaultComponent is registered alongside ScriptPolicyComponent, but only the
        // latter appears in any archetype.
        registry.RegisterComponent<ScriptPolicyDefaultComponent>();
        registry.RegisterComponent<PresenceComponent>();
        registry.RegisterComponent<SequenceComponent>();
        registry.RegisterComponent<ScriptVariablesComponent>();
        registry.RegisterComponent<LinkedPathPointsComponent>();
    }
}
