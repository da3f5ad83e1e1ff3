// Stand-in for BraviLor.Relay.Server.Sdk.Rpc.ServerRpcHandlersBase: a mod's server RPC handlers; they add their message
// handlers once the host hands them the RpcApi.
using BraviLor.Api.Multiplayer.Serialization;

namespace BraviLor.Relay.Server.Sdk.Rpc;

public abstract class ServerRpcHandlersBase
{
    private RpcApi? _rpc;

    public RpcApi Rpc
    {
        get => _rpc ?? throw new InvalidOperationException("The host has not handed the RpcApi yet.");
        set
        {
            if (_rpc != null)
                DeInitRpc();
            _rpc = value;
            InitRpc();
        }
    }

    public IRelaySerializer? Serializer { get; set; }

    /// <summary>The SDK's RpcEntities (typed object: the SDK is built on this assembly, not the other way).</summary>
    public object? RpcEntities { get; set; }

    protected abstract void InitRpc();

    protected abstract void DeInitRpc();
}
