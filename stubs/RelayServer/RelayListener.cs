// Stand-in for the native relay server's network side: a LiteNetLib listener speaking the relay wire format of the
// client stand-in (stubs/BraviLor.Relay.Client/Network/RelayProtocol.cs). A peer that connects becomes a player, as
// `connect` makes one; its messages for the mods are handled as `rpc` / `event` hand them over; its client RPCs go to
// the other players of its area; what the mods send the player goes to its peer; what it writes into the entities it
// owns and into its player entity is written into the server's, and an entity it makes becomes the server's; and each
// tick the entities in the player's scope (its area, its active cells, its own player entity, and what is in them) are
// replicated to it: sent when they enter scope or change, removed when they leave it.
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using LiteNetLib;
using LiteNetLib.Utils;

namespace RelayServer;

internal sealed unsafe class RelayListener : INetEventListener, IDisposable
{
    // The packet kinds of the relay wire format.
    private const byte Rpc = 0, Relay = 1, Welcome = 2, Area = 3, ActiveCells = 4, EntityUpdate = 5, EntityRemove = 6, Components = 7, Create = 8;

    private readonly NativeServer _server;
    private readonly Commands _commands;
    private readonly NetManager _net;
    private readonly Dictionary<int, byte> _players = new();
    private readonly Dictionary<byte, NetPeer> _peers = new();
    private readonly Dictionary<byte, Dictionary<int, byte[]>> _replicated = new();
    private readonly Dictionary<byte, HashSet<CellId>> _activeCells = new();
    private readonly Dictionary<int, Type?> _types = new();
    private readonly Dictionary<Type, int> _ids = new();

    public RelayListener(NativeServer server, Commands commands)
    {
        _server = server;
        _commands = commands;
        _net = new NetManager(this) { AutoRecycle = true, DisconnectTimeout = 10000 };
        _server.Deliver = SendToPlayer;
        _commands.Listener = this;
    }

    public int Port => _net.LocalPort;

    public bool Start(int port) => _net.Start(port);

    /// <summary>Takes what arrived from the peers, on the server's thread.</summary>
    public void Poll() => _net.PollEvents();

    public string? PeerOf(byte player) => _peers.TryGetValue(player, out var peer) ? peer.ToString() : null;

    /// <summary>Disconnects a network player; false when the player has no peer.</summary>
    public bool Disconnect(byte player)
    {
        if (!_peers.TryGetValue(player, out var peer))
            return false;
        peer.Disconnect();
        _net.PollEvents();
        return true;
    }

    public void Dispose() => _net.Stop();

    /// <summary>Sends each network player what entered its scope or changed, and removes what left it.</summary>
    public void Replicate()
    {
        foreach (var (player, peer) in _peers)
        {
            var sent = _replicated[player];
            var visible = Visible(player);
            foreach (var entity in visible)
            {
                var update = Encode(entity);
                if (sent.TryGetValue(entity, out var previous) && previous.AsSpan().SequenceEqual(update))
                    continue;
                sent[entity] = update;
                var packet = Packet(EntityUpdate);
                packet.Put(update);
                peer.Send(packet, DeliveryMethod.ReliableOrdered);
            }

            foreach (var gone in sent.Keys.Where(e => !visible.Contains(e)).ToList())
            {
                sent.Remove(gone);
                var packet = Packet(EntityRemove);
                packet.Put((uint)gone);
                peer.Send(packet, DeliveryMethod.ReliableOrdered);
            }
        }
    }

    void INetEventListener.OnConnectionRequest(ConnectionRequest request) => request.Accept();

    void INetEventListener.OnPeerConnected(NetPeer peer)
    {
        var player = _commands.ConnectPlayer();
        _players[peer.Id] = player;
        _peers[player] = peer;
        _replicated[player] = new();
        _activeCells[player] = new();
        var packet = Packet(Welcome);
        packet.Put(player);
        peer.Send(packet, DeliveryMethod.ReliableOrdered);
        Console.WriteLine($"player {player} connected from {peer}");
    }

    void INetEventListener.OnPeerDisconnected(NetPeer peer, DisconnectInfo disconnectInfo)
    {
        if (!_players.Remove(peer.Id, out var player))
            return;
        _peers.Remove(player);
        _replicated.Remove(player);
        _activeCells.Remove(player);
        Console.WriteLine($"player {player}'s peer went: {disconnectInfo.Reason}");
        var area = _server.Players[player].Area.Value;
        _commands.Disconnect(player);
        _commands.UpdateAreaMaster(area);
    }

    void INetEventListener.OnNetworkReceive(NetPeer peer, NetPacketReader reader, byte channelNumber, DeliveryMethod deliveryMethod)
    {
        if (!_players.TryGetValue(peer.Id, out var player) || reader.AvailableBytes == 0)
            return;
        switch (reader.GetByte())
        {
            case Rpc:
            {
                var code = reader.GetVarUShort();
                try
                {
                    _commands.Receive(player, code, reader.GetRemainingBytes());
                }
                catch (Exception ex) when (ex is FormatException or ArgumentException or IndexOutOfRangeException or InvalidOperationException)
                {
                    Console.WriteLine($"the message of code {code} from player {player} is malformed: {ex.Message}");
                }
                break;
            }
            case Relay:
            {
                var code = reader.GetVarUShort();
                var synchronized = reader.GetByte() != 0;
                var payload = reader.GetRemainingBytes();
                var area = _server.Players[player].Area;
                foreach (var (other, otherPeer) in _peers)
                {
                    if (other == player && !synchronized || _server.Players[other].Area != area)
                        continue;
                    var packet = Packet(Relay);
                    packet.PutVarUShort(code);
                    packet.Put(player);
                    packet.Put(payload);
                    otherPeer.Send(packet, DeliveryMethod.ReliableOrdered);
                }
                break;
            }
            case Area:
            {
                var area = reader.GetInt();
                var from = _server.Players[player].Area.Value;
                _commands.JoinArea(player, area);
                _commands.UpdateAreaMaster(from);
                _commands.UpdateAreaMaster(area);
                _commands.GiveCharacter(player, area);
                _activeCells[player].Clear();
                var packet = Packet(Area);
                packet.Put(area);
                peer.Send(packet, DeliveryMethod.ReliableOrdered);
                break;
            }
            case Components:
                TakeComponents(player, reader);
                break;
            case Create:
                MakeEntity(player, peer, reader);
                break;
            case ActiveCells:
            {
                var cells = new CellId[reader.GetInt()];
                for (var i = 0; i < cells.Length; i++)
                    cells[i] = new CellId(reader.GetUInt());
                _activeCells[player] = cells.ToHashSet();
                _commands.SetActiveCells(player, cells);
                var packet = Packet(ActiveCells);
                packet.Put(cells.Length);
                foreach (var cell in cells)
                    packet.Put(cell.Value);
                peer.Send(packet, DeliveryMethod.ReliableOrdered);
                break;
            }
        }
    }

    void INetEventListener.OnNetworkError(IPEndPoint endPoint, SocketError socketError) =>
        Console.WriteLine($"network error {socketError} with {endPoint}");

    void INetEventListener.OnNetworkReceiveUnconnected(IPEndPoint remoteEndPoint, NetPacketReader reader, UnconnectedMessageType messageType)
    {
    }

    void INetEventListener.OnNetworkLatencyUpdate(NetPeer peer, int latency)
    {
    }

    /// <summary>What the owner of an entity wrote into its ownership-based components is written into the server's: each
    /// reads itself from its bytes over the server's copy, or a plain one is its bytes. From a player that does not own
    /// the entity, nothing is, but for its own player entity.</summary>
    private void TakeComponents(byte player, NetDataReader reader)
    {
        var entity = reader.GetInt();
        var alive = _server.Entities().Contains(entity);
        var metadata = alive ? Get<MetadataComponent>(entity) : null;
        var scope = alive ? Get<PlayerScopeComponent>(entity) : null;
        if ((metadata == null || metadata->Owner != new PlayerId(player)) && (scope == null || scope->PlayerId != new PlayerId(player)))
            return;
        WriteComponents(entity, reader);
    }

    /// <summary>An entity a client made (a form its player created) becomes the server's: of its archetype, owned by the
    /// player, with the components it sent. The client is told the id the relay gave it.</summary>
    private void MakeEntity(byte player, NetPeer peer, NetDataReader reader)
    {
        var localId = reader.GetInt();
        var archetype = new ArchetypeId(reader.GetUShort());
        var type = DeclaredArchetypes().FirstOrDefault(a => ArchetypeId.Of(a.Name) == archetype);
        if (type == null)
        {
            Console.WriteLine($"player {player} made an entity of archetype #{archetype.Value}, which no mod declares");
            return;
        }
        var entity = _commands.CreateOwned(type, player);
        WriteComponents(entity, reader);
        var packet = Packet(Create);
        packet.Put(localId);
        packet.Put((uint)entity);
        peer.Send(packet, DeliveryMethod.ReliableOrdered);
        Console.WriteLine($"player {player} made {type.Name} entity {entity}");
    }

    private void WriteComponents(int entity, NetDataReader reader)
    {
        for (var count = reader.GetInt(); count > 0; count--)
        {
            var name = reader.GetString();
            var bytes = new byte[reader.GetInt()];
            reader.GetBytes(bytes, bytes.Length);
            var id = _server.ComponentNames.FirstOrDefault(c => c.Value == name).Key;
            var memory = id == 0 ? null : _server.Component(entity, id);
            if (memory == null || TypeOf(id, name) is not { } type)
                continue;
            if (Commands.Read(type, memory) is INetSerializable component)
            {
                component.Deserialize(new NetDataReader(bytes));
                _commands.Replace(entity, type, memory, component);
            }
            else if (IsPlain(type) && bytes.Length == SizeOf(type))
            {
                fixed (byte* value = bytes)
                    _commands.Replace(entity, type, memory, Commands.Read(type, value));
            }
        }
    }

    /// <summary>A message the mods sent the player (its code at the head) goes to the player's peer.</summary>
    private void SendToPlayer(byte player, byte[] message)
    {
        if (!_peers.TryGetValue(player, out var peer))
            return;
        var packet = Packet(Rpc);
        packet.Put(message);
        peer.Send(packet, DeliveryMethod.ReliableOrdered);
    }

    /// <summary>The entities in the player's scope: the world and what has no scope; its own player entity and what is
    /// scoped in it; its area and what is in it; the cells of its area it has active and what is in them (not what is
    /// scoped in an entity that is gone).</summary>
    private HashSet<int> Visible(byte player)
    {
        var (area, _) = _server.Players[player];
        var visible = new HashSet<int>();
        var scopes = new Dictionary<int, bool>();
        var alive = _server.Entities().ToHashSet();
        foreach (var entity in alive)
        {
            if (InScope(entity, player, area, alive, scopes))
                visible.Add(entity);
        }
        return visible;
    }

    private bool InScope(int entity, byte player, AreaId area, HashSet<int> alive, Dictionary<int, bool> known)
    {
        if (known.TryGetValue(entity, out var inScope))
            return inScope;
        known[entity] = false;
        var playerScope = Get<PlayerScopeComponent>(entity);
        var areaScope = Get<AreaScopeComponent>(entity);
        var cellScope = Get<CellScopeComponent>(entity);
        if (playerScope != null)
            inScope = playerScope->PlayerId == new PlayerId(player);
        else if (areaScope != null)
            inScope = area.Value != 0 && areaScope->AreaId == area;
        else if (cellScope != null)
            inScope = cellScope->FullCellId.AreaId == area && _activeCells[player].Contains(cellScope->FullCellId.CellId);
        else
            inScope = true;
        var scope = _server.ScopeOf(entity);
        return known[entity] = inScope && (scope == 0 || alive.Contains(scope) && InScope(scope, player, area, alive, known));
    }

    /// <summary>An entity's component of a type, by the id the host registered the type under (looked up once).</summary>
    private T* Get<T>(int entity) where T : unmanaged
    {
        if (!_ids.TryGetValue(typeof(T), out var id) && (id = _server.ComponentNames.FirstOrDefault(c => c.Value == typeof(T).FullName).Key) != 0)
            _ids[typeof(T)] = id;
        return id == 0 ? null : (T*)_server.Component(entity, id);
    }

    /// <summary>[int entity][int scope][byte owner][ushort archetype][int count] and each component as [type name][int
    /// length][bytes]: what the component writes of itself, or its memory for a plain one. The server's own components
    /// and those holding native lists they do not write themselves stay here.</summary>
    private byte[] Encode(int entity)
    {
        var writer = new NetDataWriter();
        writer.Put(entity);
        writer.Put(_server.ScopeOf(entity));
        var metadata = Get<MetadataComponent>(entity);
        writer.Put(metadata != null ? metadata->Owner.Value : (byte)0);
        var components = new List<(Type Type, byte[] Bytes)>();
        foreach (var (id, name) in _server.ComponentNames)
        {
            var memory = _server.Component(entity, id);
            if (memory == null || _server.LocalComponents.Contains(id) || TypeOf(id, name) is not { } type || type == typeof(MetadataComponent))
                continue;
            var bytes = new NetDataWriter();
            if (typeof(INetSerializable).IsAssignableFrom(type))
                ((INetSerializable)Commands.Read(type, memory)).Serialize(bytes);
            else if (IsPlain(type))
                bytes.Put(new ReadOnlySpan<byte>(memory, SizeOf(type)).ToArray());
            else
                continue;
            components.Add((type, bytes.CopyData()));
        }
        writer.Put(ArchetypeOf(components.Select(c => c.Type).ToHashSet()).Value);
        writer.Put(components.Count);
        foreach (var (type, bytes) in components)
        {
            writer.Put(type.FullName);
            writer.Put(bytes.Length);
            writer.Put(bytes);
        }
        return writer.CopyData();
    }

    private Type? TypeOf(int id, string name)
    {
        if (!_types.TryGetValue(id, out var type))
            _types[id] = type = Commands.TypeNamed(name);
        return type;
    }

    /// <summary>The archetype an entity is, by the name of the largest declared archetype whose components it carries.</summary>
    private static ArchetypeId ArchetypeOf(HashSet<Type> components)
    {
        var registry = typeof(BraviLor.SDK.Archetypes.ArchetypeRegistry);
        Type? best = null;
        var bestCount = -1;
        foreach (var archetype in DeclaredArchetypes())
        {
            var set = (BraviLor.SDK.Archetypes.ComponentSet)registry.GetMethod("ComponentsOf", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!
                .MakeGenericMethod(archetype).Invoke(null, null)!;
            var types = (IReadOnlyList<Type>)typeof(BraviLor.SDK.Archetypes.ComponentSet).GetProperty("Types", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)!.GetValue(set)!;
            var carried = types.Where(t => t != typeof(MetadataComponent)).ToList();
            if (carried.All(components.Contains) && carried.Count > bestCount)
                (best, bestCount) = (archetype, carried.Count);
        }
        return best == null ? default : ArchetypeId.Of(best.Name);
    }

    private static IReadOnlyList<Type> DeclaredArchetypes() =>
        (IReadOnlyList<Type>)typeof(BraviLor.SDK.Archetypes.ArchetypeRegistry).GetMethod("Archetypes", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static)!.Invoke(null, null)!;

    private static bool IsPlain(Type type) =>
        !(bool)typeof(RuntimeHelpers).GetMethod(nameof(RuntimeHelpers.IsReferenceOrContainsReferences))!.MakeGenericMethod(type).Invoke(null, null)!
        && !HoldsNativeContainer(type);

    private static bool HoldsNativeContainer(Type type) =>
        type.GetFields(System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)
            .Any(f => f.FieldType.IsGenericType && f.FieldType.Namespace == typeof(NativeList<>).Namespace
                      || f.FieldType.IsValueType && !f.FieldType.IsPrimitive && !f.FieldType.IsEnum && f.FieldType != type && HoldsNativeContainer(f.FieldType));

    private static int SizeOf(Type type) => (int)typeof(Unsafe).GetMethod(nameof(Unsafe.SizeOf))!.MakeGenericMethod(type).Invoke(null, null)!;

    private static NetDataWriter Packet(byte kind)
    {
        var writer = new NetDataWriter();
        writer.Put(kind);
        return writer;
    }
}
