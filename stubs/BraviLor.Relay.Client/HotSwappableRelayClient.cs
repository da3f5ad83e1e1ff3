// Stand-in for BraviLor.Relay.Client.HotSwappableRelayClient: the relay client mods hold, over a connection that can be
// swapped for another (a reconnect, another address) without them noticing. Handlers registered with it stay across
// swaps; what mods send goes out over the current connection; its scheduler runs at each send tick.
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Client.Network;
using BraviLor.Relay.Client.State;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Client;

public sealed class HotSwappableRelayClient(ClientState state) : IRelayClient, IDisposable
{
    private readonly Dictionary<ushort, List<Action<ServerEventHeader, NetDataReader>>> _serverHandlers = new();
    private readonly List<(ushort First, ushort Last, Action<CustomRelayEventHeader, NetDataReader> Handler)> _clientHandlers = new();
    private IReadOnlyList<CellId>? _requestedActiveCells;

    public RelayConnection? Current { get; private set; }

    public PlayerId? PlayerId => state.LocalPlayerId;

    public IReadOnlyList<CellId>? RequestedActiveCells => _requestedActiveCells;

    public PendingActionScheduler<RelaySendTick> Scheduler { get; } = new();

    /// <summary>Takes a new connection; the one it replaces is disposed.</summary>
    public void Swap(RelayConnection connection)
    {
        var previous = Current;
        Current = connection;
        connection.ServerMessage = OnServerMessage;
        connection.RelayedMessage = OnRelayedMessage;
        connection.ActiveCellsConfirmed = _ => _requestedActiveCells = null;
        _requestedActiveCells = null;
        previous?.Dispose();
    }

    public void RequestSetActiveCells(CellId[] cells)
    {
        var packet = RelayProtocol.Packet(RelayPacketKind.ActiveCells);
        packet.Put(cells.Length);
        foreach (var cell in cells)
            packet.Put(cell.Value);
        Connected().Send(packet, LiteNetLib.DeliveryMethod.ReliableOrdered);
        _requestedActiveCells = cells.ToArray();
    }

    /// <summary>Tells the relay the area this client plays in (null: none).</summary>
    public void RequestArea(AreaId? area)
    {
        var packet = RelayProtocol.Packet(RelayPacketKind.Area);
        packet.Put(area?.Value ?? 0);
        Connected().Send(packet, LiteNetLib.DeliveryMethod.ReliableOrdered);
    }

    public void AddServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler)
    {
        if (!_serverHandlers.TryGetValue((ushort)code, out var handlers))
            _serverHandlers[(ushort)code] = handlers = new();
        handlers.Add(handler);
    }

    public void RemoveServerRpcMessageHandler(RelayMessageCode code, Action<ServerEventHeader, NetDataReader> handler)
    {
        if (_serverHandlers.TryGetValue((ushort)code, out var handlers))
            handlers.Remove(handler);
    }

    public void AddClientRpcMessageHandler(RelayMessageCode first, RelayMessageCode last, Action<CustomRelayEventHeader, NetDataReader> handler) =>
        _clientHandlers.Add(((ushort)first, (ushort)last, handler));

    public void RemoveClientRpcMessageHandler(RelayMessageCode first, RelayMessageCode last, Action<CustomRelayEventHeader, NetDataReader> handler) =>
        _clientHandlers.Remove(((ushort)first, (ushort)last, handler));

    /// <summary>A client RPC for the other players, relayed as its mode says.</summary>
    public void SendMessage(RelayMessage message)
    {
        var packet = RelayProtocol.Packet(RelayPacketKind.Relay);
        packet.PutCode((ushort)message.Code);
        packet.Put((byte)message.Mode);
        packet.Put(message.Writer.Data, 0, message.Writer.Length);
        Connected().Send(packet, message.Delivery);
    }

    /// <summary>A message for the server mods: the code (offset included) and its payload.</summary>
    public void SendToServer(ushort code, NetDataWriter payload, LiteNetLib.DeliveryMethod delivery = LiteNetLib.DeliveryMethod.ReliableOrdered)
    {
        var packet = RelayProtocol.Packet(RelayPacketKind.Rpc);
        packet.PutCode(code);
        packet.Put(payload.Data, 0, payload.Length);
        Connected().Send(packet, delivery);
    }

    public void Dispose() => Current?.Dispose();

    private RelayConnection Connected() =>
        Current is { IsConnected: true } connection ? connection : throw new InvalidOperationException("The relay client is not connected.");

    private void OnServerMessage(ServerEventHeader header, NetDataReader reader)
    {
        if (!_serverHandlers.TryGetValue(header.EventCode, out var handlers))
            return;
        var start = reader.Position;
        foreach (var handler in handlers.ToArray())
        {
            reader.SetPosition(start);
            handler(header, reader);
        }
    }

    private void OnRelayedMessage(CustomRelayEventHeader header, NetDataReader reader)
    {
        var code = (ushort)header.EventCode;
        foreach (var (first, last, handler) in _clientHandlers.ToArray())
        {
            if (code >= first && code <= last)
                handler(header, reader);
        }
    }
}
