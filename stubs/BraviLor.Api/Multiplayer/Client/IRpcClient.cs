// Stand-in for BraviLor.Api.Multiplayer.Client.IRpcClient: the client's relay connection, dispatching server
// messages by code.
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Client;

public interface IRpcClient
{
    PlayerId PlayerId { get; }

    void AddServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler);

    void RemoveServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler);
}
