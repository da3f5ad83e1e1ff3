/*
 * Connects the quest feature to the server. RegisterComponents registers the six quest component
 * types. Register adds the catalog, state, notifier, audience and auto-start singletons. It then
 * creates the instance and variable archetypes and stores them on the QuestState singleton, and
 * pairs each objective kind with its archetype and system. Last, it registers the stage system and
 * both projection systems as ModSystemBase singletons. QuestState must be registered before
 * anything resolves it.
 */
using Friflo.Engine.ECS;
using BraviLor.Api.ECS.Worlds;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.Objectives;
using BraviLor.Relay.Server.Sdk;
using BraviLor.Relay.Server.Sdk.Ecs.Components;
using BraviLor.Relay.Server.Sdk.Ecs.Systems;
using OblivionMp.Quests.Serverside.Progression;
using OblivionMp.Quests.Serverside.Projection;
using OblivionMp.Quests.Serverside.State;

namespace OblivionMp.Quests.Serverside;

public static class QuestModule
{
    public static void RegisterComponents(IComponentRegistry registry)
    {
        registry.RegisterLocalComponent<QuestInstanceComponent>();
        registry.RegisterLocalComponent<QuestVarComponent>();
        registry.RegisterLocalComponent<ObjectiveComponent>();
        registry.RegisterLocalComponent<ReachObjectiveComponent>();
        registry.RegisterLocalComponent<CollectObjectiveComponent>();
        registry.RegisterLocalComponent<TalkObjectiveComponent>();
    }

    public static void Register(IServerDependencyContainer services)
    {
        services.RegisterSingleton<QuestCatalog>();
        services.RegisterSingleton<QuestState>();

        services.RegisterSingleton<QuestInstanceNotifier>();
        services.RegisterSingleton<AudienceInventory>();

        var archetypes = services.Resolve<IArchetypeRegistry>();
        var state = services.Resolve<QuestState>();

        // Archetypes are stored on the resolved QuestState singleton, so every holder of that
        // singleton sees the same handles.
        state.InstanceArchetype = archetypes.RegisterArchetype(
            new ArchetypeBuilder().Add<QuestInstanceComponent>());
        state.VarArchetype = archetypes.RegisterArchetype(
            new ArchetypeBuilder().Add<QuestVarComponent>());

        RegisterObjectiveKind<ReachObjectiveComponent, ReachObjectiveSystem>(services);
        RegisterObjectiveKind<CollectObjectiveComponent, CollectObjectiveSystem>(services);
        RegisterObjectiveKind<TalkObjectiveComponent, TalkObjectiveSystem>(services);

        services.RegisterSingleton<QuestAutoStart>();
        services.RegisterSingleton<ModSystemBase, QuestStageSystem>();

        services.RegisterSingleton<ModSystemBase, JournalProjectionSystem>();
        services.RegisterSingleton<ModSystemBase, DialogueProjectionSystem>();
    }

    /// <summary>
    /// Each objective kind gets an archetype combining the shared ObjectiveComponent with its own
    /// component, recorded on QuestState, plus its system. Because it resolves QuestState, it must
    /// be called only after QuestState is registered.
    /// </summary>
    public static void RegisterObjectiveKind<TComponent, TSystem>(IServerDependencyContainer services)
        where TComponent : struct, IComponent
        where TSystem : ModSystemBase
    {
        var archetypes = services.Resolve<IArchetypeRegistry>();
        var state = services.Resolve<QuestState>();

        state.RegisterObjectiveKind<TComponent>(archetypes.RegisterArchetype(
            new ArchetypeBuilder()
                .Add<ObjectiveComponent>()
                .Add<TComponent>()
        ));

        services.RegisterSingleton<ModSystemBase, TSystem>();
    }
}
