// Stand-in for BraviLor.Api.Multiplayer.RPC.RpcSide: which side of the relay a handler runs on.
namespace BraviLor.Api.Multiplayer.RPC;

public enum RpcSide
{
    Server,
    Client,

    /// <summary>Runs on the server, which then sends the outcome to clients.</summary>
    ServerToClient,
}
