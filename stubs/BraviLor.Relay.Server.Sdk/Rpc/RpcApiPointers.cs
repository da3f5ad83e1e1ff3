// Stand-in for BraviLor.Relay.Server.Sdk.Rpc.RpcApiPointers: the native server's send function handed to the plugin host.
namespace BraviLor.Relay.Server.Sdk.Rpc;

public unsafe struct RpcApiPointers
{
    public nint Context;

    /// <summary>(context, player, message, length, LiteNetLib delivery method).</summary>
    public delegate* unmanaged<nint, byte, byte*, int, byte, void> SendToOne;

    /// <summary>(context, message code, utf8 name, name length): names a message code in the server's metrics.</summary>
    public delegate* unmanaged<nint, ushort, byte*, int, void> NameMessageCode;

    /// <summary>(context, an <see cref="RpcReceiveDelegate"/> pointer): where the server hands the clients' messages.</summary>
    public delegate* unmanaged<nint, nint, void> SetReceiver;
}
