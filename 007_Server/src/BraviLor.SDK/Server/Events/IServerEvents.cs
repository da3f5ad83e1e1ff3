using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes.Core;
using LiteNetLib;

namespace BraviLor.SDK.Server.Events;

/// What the relay server observed: players coming and going, moving between
/// areas, and the world being created.
public interface IServerEvents {
    event Action<Player, Guid>? OnPlayerConnected;

    event Action<Player, Guid, DisconnectReason>? OnPlayerDisconnected;

    event Action<PlayerId, AreaId>? OnPlayerJoinedArea;

    event Action<PlayerId, AreaId>? OnPlayerLeftArea;

    event Action<World>? OnWorldCreated;
}
