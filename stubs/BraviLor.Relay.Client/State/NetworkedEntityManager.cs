// Stand-in for BraviLor.Api.Multiplayer.ECS.Managers' networked entity lookups: the entity of a network id, and the
// owner of an entity.
using System.Diagnostics.CodeAnalysis;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Values;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Multiplayer.ECS.Managers;

public interface INetworkedEntityManager
{
    bool TryGetEntityByNetworkId(NetworkId netId, [NotNullWhen(true)] out Entity? entity);
}

public sealed class NetworkedEntityManager : INetworkedEntityManager
{
    private readonly Dictionary<NetworkId, Entity> _byNetId = new();

    public int Count => _byNetId.Count;

    public void Add(NetworkId netId, Entity entity) => _byNetId[netId] = entity;

    public bool Remove(NetworkId netId) => _byNetId.Remove(netId);

    public bool TryGetEntityByNetworkId(NetworkId netId, [NotNullWhen(true)] out Entity? entity)
    {
        if (_byNetId.TryGetValue(netId, out var found) && !found.IsNull)
        {
            entity = found;
            return true;
        }
        entity = null;
        return false;
    }
}

public sealed class NetworkedOwnershipManager
{
    public bool TryGetOwner(Entity entity, out PlayerId owner)
    {
        owner = PlayerId.Invalid;
        if (!entity.TryGetComponent(out MetadataComponent metadata))
            return false;
        owner = metadata.Owner;
        return owner != PlayerId.Invalid;
    }
}
