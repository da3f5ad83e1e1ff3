// Stand-in for the relay client library's connection: a LiteNetLib client to the relay server. Packets are handled on
// the thread that polls it (the client's ECS loop): messages of the server mods go to the handlers of their code,
// messages relayed from other players to the client RPC handler whose code range holds them, and what the relay says
// of the player, its area and its active cells to the client state. Entity packets wait for the receive system.
using System.Net;
using System.Net.Sockets;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Client.State;
using LiteNetLib;
using LiteNetLib.Utils;
using Microsoft.Extensions.Logging;

namespace BraviLor.Relay.Client.Network;

public sealed class RelayConnection : INetEventListener, IDisposable
{
    private readonly ClientState _state;
    private readonly ILogger _logger;
    private readonly NetManager _net;
    private NetPeer? _peer;

    public RelayConnection(string host, int port, ConnectionTicket ticket, ClientState state, ILogger logger)
    {
        Host = host;
        Port = port;
        Ticket = ticket;
        _state = state;
        _logger = logger;
        _net = new NetManager(this) { AutoRecycle = true, DisconnectTimeout = 10000 };
    }

    public string Host { get; }

    public int Port { get; }

    public ConnectionTicket Ticket { get; }

    public bool IsConnecting => _peer is { ConnectionState: ConnectionState.Outgoing };

    public bool IsConnected => _peer is { ConnectionState: ConnectionState.Connected };

    /// <summary>Round trip time to the relay, in milliseconds.</summary>
    public int Ping => _peer?.Ping ?? 0;

    /// <summary>A message of the server mods: code (offset included) and its payload.</summary>
    public Action<ServerEventHeader, NetDataReader>? ServerMessage { get; set; }

    /// <summary>A client RPC another player sent.</summary>
    public Action<CustomRelayEventHeader, NetDataReader>? RelayedMessage { get; set; }

    /// <summary>Entity packets in arrival order, for the receive system.</summary>
    public Queue<(RelayPacketKind Kind, byte[] Payload)> EntityPackets { get; } = new();

    public void Connect()
    {
        if (!_net.IsRunning)
            _net.Start();
        _logger.LogInformation("Connecting to the relay at {Host}:{Port}", Host, Port);
        _peer = _net.Connect(Host, Port, Ticket.Value ?? "");
    }

    public void Poll() => _net.PollEvents();

    public void Disconnect()
    {
        _peer?.Disconnect();
        _peer = null;
        _net.PollEvents();
        if (_state.IsConnected)
            _state.SetDisconnected();
    }

    public void Send(NetDataWriter packet, DeliveryMethod delivery)
    {
        if (!IsConnected)
            throw new InvalidOperationException("The relay client is not connected.");
        _peer!.Send(packet, delivery);
    }

    public void Dispose()
    {
        Disconnect();
        _net.Stop();
    }

    void INetEventListener.OnPeerConnected(NetPeer peer) =>
        _logger.LogInformation("Connected to the relay at {Host}:{Port}", Host, Port);

    void INetEventListener.OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
    {
        _logger.LogInformation("Disconnected from the relay: {Reason}", disconnectInfo.Reason);
        if (ReferenceEquals(peer, _peer))
            _peer = null;
        if (_state.IsConnected)
            _state.SetDisconnected();
    }

    void INetEventListener.OnNetworkError(IPEndPoint endPoint, SocketError socketError) =>
        _logger.LogWarning("Relay network error {Error} with {EndPoint}", socketError, endPoint);

    void INetEventListener.OnNetworkReceive(NetPeer peer, NetPacketReader reader, byte channelNumber, DeliveryMethod deliveryMethod)
    {
        if (reader.AvailableBytes == 0)
            return;
        var kind = (RelayPacketKind)reader.GetByte();
        switch (kind)
        {
            case RelayPacketKind.Rpc:
            {
                var code = reader.GetCode();
                ServerMessage?.Invoke(new ServerEventHeader(PlayerId.Invalid, code), reader);
                break;
            }
            case RelayPacketKind.Relay:
            {
                var code = reader.GetCode();
                var sender = new PlayerId(reader.GetByte());
                RelayedMessage?.Invoke(new CustomRelayEventHeader((RelayMessageCode)code, sender), reader);
                break;
            }
            case RelayPacketKind.Welcome:
                _state.SetConnected(new PlayerId(reader.GetByte()));
                _logger.LogInformation("The relay welcomed this client as player {Player}", _state.LocalPlayerId);
                break;
            case RelayPacketKind.Area:
            {
                var area = reader.GetInt();
                if (area == 0)
                    _state.LeaveArea();
                else
                    _state.JoinArea(new AreaId(area));
                break;
            }
            case RelayPacketKind.ActiveCells:
            {
                var cells = new CellId[reader.GetInt()];
                for (var i = 0; i < cells.Length; i++)
                    cells[i] = new CellId(reader.GetUInt());
                ActiveCellsConfirmed?.Invoke(cells);
                _state.SetActiveCells(cells);
                break;
            }
            case RelayPacketKind.EntityUpdate or RelayPacketKind.EntityRemove or RelayPacketKind.Create:
                EntityPackets.Enqueue((kind, reader.GetRemainingBytes()));
                break;
            default:
                _logger.LogWarning("The relay sent a packet of unknown kind {Kind}", kind);
                break;
        }
    }

    /// <summary>The relay confirmed the active cells.</summary>
    public Action<CellId[]>? ActiveCellsConfirmed { get; set; }

    void INetEventListener.OnNetworkReceiveUnconnected(IPEndPoint remoteEndPoint, NetPacketReader reader, UnconnectedMessageType messageType)
    {
    }

    void INetEventListener.OnNetworkLatencyUpdate(NetPeer peer, int latency)
    {
    }

    void INetEventListener.OnConnectionRequest(ConnectionRequest request) => request.Reject();
}
