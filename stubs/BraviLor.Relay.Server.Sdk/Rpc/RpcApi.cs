// Stand-in for BraviLor.Relay.Server.Sdk.Rpc.RpcApi: the server side of the relay — sends messages to players through
// the native server and keeps the handlers of client messages by code.
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using System.Runtime.InteropServices;
using System.Text;
using BraviLor.Api.Multiplayer;
using BraviLor.Relay.Server.Sdk.ConflictResolution;
using LiteNetLib;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Server.Sdk.Rpc;

/// <summary>
/// Sends messages through native function pointers and keeps client-message handlers per code,
/// combining several handlers for one code into one delegate. The three-argument constructor hands
/// the native server Receive, which copies the payload and runs that code's handlers inside
/// ComponentWriteContext.EnterServerAuthoring at the current time, returning 1, or 0 without
/// handlers.
/// </summary>
public sealed unsafe class RpcApi
{
    private readonly RpcApiPointers _pointers;
    private readonly Dictionary<RelayMessageCode, Action<ServerEventHeader, NetDataReader>> _handlers = new();

    public RpcApi(RpcApiPointers pointers)
    {
        _pointers = pointers;
    }

    private readonly NetworkTime? _time;
    private readonly ChangeTrackingStore? _changes;
    private RpcReceiveDelegate? _receiver;

    public RpcApi(RpcApiPointers pointers, NetworkTime time, ChangeTrackingStore changes) : this(pointers)
    {
        _time = time;
        _changes = changes;
        if (pointers.SetReceiver != null)
        {
            _receiver = Receive;
            pointers.SetReceiver(pointers.Context, Marshal.GetFunctionPointerForDelegate(_receiver));
        }
    }

    public void NameMessageCode(RelayMessageCode code, string name)
    {
        if (_pointers.NameMessageCode == null)
            return;
        var bytes = Encoding.UTF8.GetBytes(name);
        fixed (byte* data = bytes)
            _pointers.NameMessageCode(_pointers.Context, (ushort)code, data, bytes.Length);
    }

    /// <summary>A client's message from the native server: its handlers run as server writes at the current network time.
    /// 1 when a handler took it.</summary>
    private byte Receive(byte player, ushort code, byte* payload, int length)
    {
        if (!_handlers.TryGetValue((RelayMessageCode)code, out var handler))
            return 0;
        var reader = new NetDataReader(new ReadOnlySpan<byte>(payload, length).ToArray());
        using (ComponentWriteContext.EnterServerAuthoring(_time!.GetCurrentTime(), _changes!))
            handler(new ServerEventHeader(new PlayerId(player), code), reader);
        return 1;
    }

    public void SendToOne(PlayerId player, NetDataWriter message, DeliveryMethod method)
    {
        fixed (byte* data = message.Data)
            _pointers.SendToOne(_pointers.Context, player.Value, data, message.Length, (byte)method);
    }

    public void AddServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler)
    {
        _handlers[code] = _handlers.TryGetValue(code, out var existing) ? existing + handler : handler;
    }

    public void RemoveServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler)
    {
        if (!_handlers.TryGetValue(code, out var existing))
            return;
        var rest = existing - handler;
        if (rest == null)
            _handlers.Remove(code);
        else
            _handlers[code] = rest;
    }
}
