using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Values;

namespace OblivionMpCSharpMod.State;

/// <summary>Between the network ids of entities and the pawns of this game they are mapped to.</summary>
internal sealed class OblivionMpNetworkedEntityState(INetworkedEntityManager entities, IMappedEntityManager<nint> mappedEntities)
{
    /// <summary>The pawn mapped to the entity of a network id, or 0.</summary>
    public nint GetPawnByNetworkId(NetworkId netId) =>
        entities.TryGetEntityByNetworkId(netId, out var entity) && entity.Value.TryGetComponent(out MappingComponent<nint> mapping)
            ? mapping.GameObject
            : 0;

    /// <summary>The network id of the entity a pawn is mapped to, or null.</summary>
    public NetworkId? GetNetworkIdByPawn(nint pawn) =>
        mappedEntities.IsMapped(pawn, out var entity) && entity.Value.TryGetComponent(out MetadataComponent metadata)
            ? metadata.NetId
            : null;
}
