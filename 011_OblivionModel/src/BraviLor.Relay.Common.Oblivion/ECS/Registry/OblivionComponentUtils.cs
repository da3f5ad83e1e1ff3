/*
 * Defines the server-side entity layouts as static factory methods. Each method returns an
 * ArchetypeBuilder listing the component types an entity of that kind is built with, and each
 * carries GenerateArchetype. Most layouts include a SaveLayerComponent seeded with Player, Session
 * or Permanent. Template, spawner and lockpick layouts end with Unreplicated(). The NPC and summon
 * layouts both start from the private AddNpcComponents helper, so a change there reaches both.
 */
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace BraviLor.Relay.Common.Oblivion.ECS.Registry;

/// <summary>
/// The factory methods are independent and hold no state, so each call builds a fresh builder
/// chain.
/// </summary>
internal static class OblivionComponentUtils
{
    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerMainCharacterArchetype()
    {
        // The main character is the only layout seeded with SaveLayer.Player, and the only one
        // with PlayerSaveStateComponent and PlayerSaveStatusComponent. Unlike placed objects and
        // NPCs it has no RefIdComponent, so it is identified without a placed-reference id.
        return new ArchetypeBuilder()
            .Add<MainCharacterComponent>()
            .Add<TransformComponent>()
            .Add<AnimationMovementComponent>()
            .Add<AnimationStateComponent>()
            .Add<AppearanceComponent>()
            .Add<CharacterIdentityComponent>()
            .Add<EquipmentComponent>()
            .Add<VitalsComponent>()
            .Add<PlayerActivityComponent>()
            .Add<EffectsAttributesComponent>()
            .Add<SkillAttributesComponent>()
            .Add<SocialAttributesComponent>()
            .Add<ParentCellComponent>()
            .Add<BaseIdComponent>()
            .Add<QuiverComponent>()
            .Add<LevelComponent>()
            .Add<PlayerSaveStateComponent>()
            .Add<PlayerSaveStatusComponent>()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Player));
    }

    // Forms

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerAlchemyFormEntityArchetype()
    {
        // The alchemy, spell and enchanted-item form layouts each hold one component. They add no
        // SaveLayerComponent and do not call Unreplicated().
        return new ArchetypeBuilder()
            .Add<AlchemyFormComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerSpellFormEntityArchetype()
    {
        return new ArchetypeBuilder()
            .Add<SpellFormComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerEnchantedItemFormEntityArchetype()
    {
        return new ArchetypeBuilder()
            .Add<EnchantedItemFormComponent>();
    }

    // Entities

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerDroppedItemArchetype()
    {
        // Dropped items are Session-layer objects. On top of the placed-object set they carry
        // StackCountComponent, DroppedItemExtraDataComponent and SeedOriginComponent, and they
        // also carry ParentCellComponent.
        return new ArchetypeBuilder()
            .Add<TransformComponent>()
            .Add<ParentCellComponent>()
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<StackCountComponent>()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Session))
            .Add<DroppedItemExtraDataComponent>()
            .Add<PresenceComponent>()
            .Add<SeedOriginComponent>()
            .Add<ScriptPolicyComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerFurnitureArchetype()
    {
        // Every placed-object layout (dropped item, furniture, container, flora, door, activator)
        // shares TransformComponent, RefIdComponent, BaseIdComponent, PresenceComponent and
        // ScriptPolicyComponent with a Session save layer. Each adds only its kind-specific parts.
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Session))
            .Add<TransformComponent>()
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<PresenceComponent>()
            .Add<ParentCellComponent>()
            .Add<ScriptPolicyComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerContainerArchetype()
    {
        // Containers pair LockComponent with LockSeedOriginComponent, the same pair the door
        // layout uses. They keep their contents in ContainerItemsComponent.
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Session))
            .Add<TransformComponent>()
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<PresenceComponent>()
            .Add<ContainerItemsComponent>()
            .Add<LockComponent>()
            .Add<LockSeedOriginComponent>()
            .Add<ScriptVariablesComponent>()
            .Add<ScriptPolicyComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerFloraArchetype()
    {
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Session))
            .Add<TransformComponent>()
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<PresenceComponent>()
            .Add<FloraComponent>()
            .Add<ScriptPolicyComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerDoorArchetype()
    {
        // Doors combine the lock pair with the matching DoorwayComponent and
        // DoorwaySeedOriginComponent pair. Like containers and activators, they carry
        // ScriptVariablesComponent.
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Session))
            .Add<TransformComponent>()
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<PresenceComponent>()
            .Add<LockComponent>()
            .Add<LockSeedOriginComponent>()
            .Add<DoorwayComponent>()
            .Add<DoorwaySeedOriginComponent>()
            .Add<ScriptVariablesComponent>()
            .Add<ScriptPolicyComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerActivatorArchetype()
    {
        // Activators add SequenceComponent and LinkedPathPointsComponent to the script-variable
        // set. They are the only layout here with either of these components.
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Session))
            .Add<TransformComponent>()
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<PresenceComponent>()
            .Add<ScriptVariablesComponent>()
            .Add<SequenceComponent>()
            .Add<LinkedPathPointsComponent>()
            .Add<ScriptPolicyComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerContainerTemplateArchetype()
    {
        // Template layouts use SaveLayer.Permanent and end with Unreplicated(). Of the container,
        // NPC, item-value and leveled-list templates, only the container template also keeps a
        // RefIdComponent.
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Permanent))
            .Add<RefIdComponent>()
            .Add<ContainerTemplateComponent>()
            .Unreplicated();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerNpcTemplateArchetype()
    {
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Permanent))
            .Add<NpcTemplateComponent>()
            .Unreplicated();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerItemValuesArchetype()
    {
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Permanent))
            .Add<ItemValuesComponent>()
            .Unreplicated();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerLockpickAttemptArchetype()
    {
        // A lockpick attempt holds only its claim. It has no save layer and is unreplicated.
        return new ArchetypeBuilder()
            .Add<LockpickClaimComponent>()
            .Unreplicated();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerLeveledListTemplateArchetype()
    {
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Permanent))
            .Add<LeveledListTemplateComponent>()
            .Unreplicated();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerNpcArchetype()
    {
        // NPCs take the shared set from AddNpcComponents and then add a Session save layer, spawn
        // origin, the AI intent and state pair, presence and script policy.
        return AddNpcComponents(new ArchetypeBuilder())
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Session))
            .Add<SpawnOriginComponent>()
            .Add<AiIntentComponent>()
            .Add<AiStateComponent>()
            .Add<PresenceComponent>()
            .Add<ScriptPolicyComponent>();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerSpawnerArchetype()
    {
        // Spawners are Permanent and unreplicated. They still carry placement (Transform,
        // ParentCell) and a LevelComponent next to SpawnerStateComponent.
        return new ArchetypeBuilder()
            .Add<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Permanent))
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<TransformComponent>()
            .Add<ParentCellComponent>()
            .Add<LevelComponent>()
            .Add<SpawnerStateComponent>()
            .Unreplicated();
    }

    [GenerateArchetype()]
    public static ArchetypeBuilder GetServerSummonArchetype()
    {
        // Summons get the shared NPC set plus SummonedByComponent. They receive no
        // SaveLayerComponent, AI components, PresenceComponent or ScriptPolicyComponent, which the
        // plain NPC layout adds.
        return AddNpcComponents(new ArchetypeBuilder())
            .Add<SummonedByComponent>();
    }

    private static ArchetypeBuilder AddNpcComponents(ArchetypeBuilder builder)
    {
        // The result of the chain is returned rather than relied on as a side effect, so callers
        // must continue from the returned builder, as both NPC layouts do.
        return builder
            .Add<TransformComponent>()
            .Add<AnimationMovementComponent>()
            .Add<AnimationStateComponent>()
            .Add<ParentCellComponent>()
            .Add<CellHandoffTargetComponent>()
            .Add<CombatTargetComponent>()
            .Add<DoorFollowComponent>()
            .Add<RiddenByComponent>()
            .Add<RefIdComponent>()
            .Add<BaseIdComponent>()
            .Add<EquipmentComponent>()
            .Add<VitalsComponent>()
            .Add<LevelComponent>();
    }
}
