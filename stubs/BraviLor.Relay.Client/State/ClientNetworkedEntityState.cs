// Stand-in for BraviLor.Relay.Client.State.ClientNetworkedEntityState: makes and removes the networked entities of
// this client's store, each with the components of its archetype. An entity the relay replicates keeps the network id
// the relay gave it; one this client makes (and owns) gets a local id until the relay confirms it.
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Values;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Client.State;

public interface IClientEntityManager
{
    Entity CreateNetworkedEntity(NetworkId netId, ArchetypeId archetype, PlayerId owner);

    bool DeleteNetworkedEntity(NetworkId netId);
}

public sealed class ClientNetworkedEntityState(EntityStore store, NetworkedEntityManager entities, ClientState state, IArchetypeShapes shapes)
    : IClientEntityManager
{
    // Ids this client gives its own entities before the relay confirms them, counted down from the top.
    private uint _nextLocalId = uint.MaxValue;

    public Entity CreateNetworkedEntity(NetworkId netId, ArchetypeId archetype, PlayerId owner)
    {
        var entity = store.CreateEntity();
        if (shapes.TryGetComponents(archetype, out var components))
        {
            foreach (var component in components)
                store.AddComponent(entity.Id, component);
        }
        entity.Set(new MetadataComponent { NetId = netId, Owner = owner, Archetype = archetype });
        entities.Add(netId, entity);
        return entity;
    }

    /// <summary>An entity this client makes and owns; the relay replicates it to the others.</summary>
    public Entity CreateOwnedEntity(ArchetypeId archetype)
    {
        var owner = state.LocalPlayerId ?? throw new InvalidOperationException("No local player: the relay has not welcomed this client yet.");
        return CreateNetworkedEntity(new NetworkId(_nextLocalId--), archetype, owner);
    }

    public bool DeleteNetworkedEntity(NetworkId netId)
    {
        if (!entities.TryGetEntityByNetworkId(netId, out var entity))
            return false;
        entities.Remove(netId);
        entity.Value.DeleteEntity();
        return true;
    }
}
