// Stand-in for BraviLor.Api.Multiplayer.Client.IRpcClient: the client's relay connection as RPC classes see it: the
// local player (once the relay told it), handlers of server messages by code and of client RPCs by code range, and
// sending a client RPC.
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Client;

public interface IRpcClient
{
    PlayerId? PlayerId { get; }

    void AddServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler);

    void RemoveServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler);

    void AddClientRpcMessageHandler(RelayMessageCode first, RelayMessageCode last, Action<CustomRelayEventHeader, NetDataReader> handler);

    void RemoveClientRpcMessageHandler(RelayMessageCode first, RelayMessageCode last, Action<CustomRelayEventHeader, NetDataReader> handler);

    void SendMessage(RelayMessage message);
}
