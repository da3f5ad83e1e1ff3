// Stand-in for BraviLor.Relay.Client.State.ClientNetworkedEntityState: makes and removes the networked entities of
// this client's store. An entity the relay replicates has the relay's entity id, as its id and its network id; one this
// client makes (and owns) gets the components of its archetype and an id of its own, from a range the relay's ids do
// not reach, until the relay takes it: then it goes by the relay's id.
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
    private const int FirstLocalId = 1 << 30;
    private int _nextLocalId = FirstLocalId;

    /// <summary>An entity the relay replicated: its id is the relay's.</summary>
    public Entity CreateNetworkedEntity(NetworkId netId, ArchetypeId archetype, PlayerId owner)
    {
        var entity = store.CreateEntity((int)netId.Value);
        entity.Set(new MetadataComponent { NetId = netId, Owner = owner, Archetype = archetype });
        entities.Add(netId, entity);
        return entity;
    }

    /// <summary>An entity this client makes and owns, with its archetype's components.</summary>
    public Entity CreateOwnedEntity(ArchetypeId archetype)
    {
        var owner = state.LocalPlayerId ?? throw new InvalidOperationException("No local player: the relay has not welcomed this client yet.");
        var entity = store.CreateEntity(_nextLocalId++);
        if (shapes.TryGetComponents(archetype, out var components))
        {
            foreach (var component in components)
                store.AddComponent(entity.Id, component);
        }
        var netId = new NetworkId((uint)entity.Id);
        entity.Set(new MetadataComponent { NetId = netId, Owner = owner, Archetype = archetype });
        entities.Add(netId, entity);
        return entity;
    }

    /// <summary>Whether the entity is one this client made that the relay has not taken yet.</summary>
    public bool IsUnannounced(Entity entity) => entity.Id >= FirstLocalId && entity.GetComponent<MetadataComponent>().NetId.Value == (uint)entity.Id;

    /// <summary>The relay took an entity this client made: from now on it goes by the relay's id.</summary>
    public void Adopt(int localId, NetworkId relayId)
    {
        if (!store.TryGetEntityById(localId, out var entity))
            return;
        entities.Remove(new NetworkId((uint)localId));
        entity.GetComponent<MetadataComponent>().NetId = relayId;
        entities.Add(relayId, entity);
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
