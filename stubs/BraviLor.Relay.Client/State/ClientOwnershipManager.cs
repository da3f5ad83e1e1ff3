// Stand-in for BraviLor.Relay.Client.State.ClientOwnershipManager: whether this client owns a networked entity (its
// metadata names the local player as owner).
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Values;

namespace BraviLor.Relay.Client.State;

public sealed class ClientOwnershipManager(ClientState state, INetworkedEntityManager entities)
{
    public bool OwnsEntity(in MetadataComponent metadata) =>
        state.LocalPlayerId is { } local && metadata.Owner == local;

    public bool OwnsEntity(NetworkId netId) =>
        entities.TryGetEntityByNetworkId(netId, out var entity)
        && entity.Value.TryGetComponent(out MetadataComponent metadata)
        && OwnsEntity(metadata);
}
