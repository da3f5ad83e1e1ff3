/*
 * Registers WorldFlags as a singleton in the server dependency container so other services can
 * resolve one shared instance.
 */
using OblivionMp.Api;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.Objectives;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Relay.Server.Sdk;
using BraviLor.Relay.Server.Sdk.Ecs.Components;

namespace OblivionMp.Quests.Serverside.World;

public static class WorldState
{
    public static void Register(IServerDependencyContainer services)
    {
        services.RegisterSingleton<WorldFlags>();
    }
}
