// Stand-in for BraviLor.Relay.Client.State.ClientOwnershipManager: whether this client owns a networked entity (its
// metadata names the local player as owner), and whether its writes are the word on an entity's ownership-based
// components (it owns the entity, or the entity is its own player entity).
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Values;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Client.State;

public sealed class ClientOwnershipManager(ClientState state, INetworkedEntityManager entities)
{
    public bool OwnsEntity(in MetadataComponent metadata) =>
        state.LocalPlayerId is { } local && metadata.Owner == local;

    /// <summary>Whether what this client writes into an entity's ownership-based components is the word on them: it
    /// owns the entity, or the entity is its own player entity.</summary>
    public bool SpeaksFor(Entity entity) =>
        OwnsEntity(entity.GetComponent<MetadataComponent>())
        || state.LocalPlayerId is { } local && entity.TryGetComponent(out PlayerScopeComponent scope) && scope.PlayerId == local;

    public bool OwnsEntity(NetworkId netId) =>
        entities.TryGetEntityByNetworkId(netId, out var entity)
        && entity.Value.TryGetComponent(out MetadataComponent metadata)
        && OwnsEntity(metadata);
}
