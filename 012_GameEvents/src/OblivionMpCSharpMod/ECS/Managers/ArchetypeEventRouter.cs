using BraviLor.Api.DI;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.ECS.Systems;
using BraviLor.SDK.Client.Entities;
using Friflo.Engine.ECS;

namespace OblivionMpCSharpMod.ECS.Managers;

/// <summary>
/// Routes the world's entity events to the SDK's archetype handlers: an entity the relay replicated runs the create
/// handlers of the archetypes it is, and an entity about to be deleted runs their delete handlers.
/// </summary>
internal sealed class ArchetypeEventRouter(Store world, ReceiveSystem receive, ClientEntityApi entityApi) : IHostedService, IDisposable
{
    public void OnScopeStart()
    {
        receive.EntityReplicated += EntityReplicated;
        world.Entities.OnEntityDelete += OnEntityDelete;
    }

    public void Dispose()
    {
        receive.EntityReplicated -= EntityReplicated;
        world.Entities.OnEntityDelete -= OnEntityDelete;
    }

    /// <summary>The receive path made an entity with all its components.</summary>
    private void EntityReplicated(Entity entity) => entityApi.RunCreateHandlers(entity);

    private void OnEntityDelete(Entity entity) => entityApi.RunDeleteHandlers(entity);
}
