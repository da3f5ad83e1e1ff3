// Stand-in for BraviLor.Relay.Server.Sdk.Rpc.RpcReceiveDelegate: how the native server hands a client's message to the
// plugin host (sender, message code, payload after the code) → 1 when a handler took it.
namespace BraviLor.Relay.Server.Sdk.Rpc;

public unsafe delegate byte RpcReceiveDelegate(byte player, ushort code, byte* payload, int length);
