// Stand-in for what game clients and the world do to the native relay server: the typed lines of the relay-server
// stand-in (players, client messages, world/area/cell and entities, ticks, listing).
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Server.PluginHost;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;

namespace RelayServer;

internal sealed unsafe class Commands
{
    private const string Help = """
        help                                      this list
        quit                                      stop the server
        connect [area] [cell]                     a player joins, in an area and cell (default 0 0); prints its id
        disconnect <player>                       a player leaves (a network player is disconnected)
        players                                   the connected players (typed or network) and where they are
        rpc <player> <message> [args]             a client RPC from the player; args are type:value with type one of
                                                  u8 u16 u32 u64 i32 i64 f32 f64 bool str hex
        event <player> <event> [args]             a networked event raised by the player (args as for rpc)
        messages                                  the message names the loaded mods declare
        world                                     create the world (runs the mods' world seeders)
        area <area>                               create an area in the world
        cell <area> <cell>                        create a cell in its area (runs the mods' cell seeders)
        entity <Archetype> [scope] [owner]        create an entity of an archetype, in a scope entity, owned by a player
        set <entity> <Component>.<Member> <value> set a component field (a struct value as parts joined by /)
        add <entity> <Component>.<List> <value>   add an item to a component's list (value as for set)
        delete <entity>                           delete an entity
        tick [n]                                  run n ticks now (default 1)
        time <seconds>                            advance the network time, running the ticks of that many seconds
        list                                      the entities with their scope and components
        show <entity>                             an entity's component values
        sent                                      what was sent to each player since the last 'sent'
        """;

    private readonly NativeServer _server;
    private readonly ServerEntityApi _entities;
    private readonly int _stepMs;
    private double _time;
    private int _world;
    private readonly Dictionary<byte, int> _playerEntities = new();

    /// <summary>The network side, when the server listens.</summary>
    public RelayListener? Listener { get; set; }

    /// <summary>Entities are made through the host's own entity api, so that the host indexes them as the native
    /// server's entities are.</summary>
    public Commands(NativeServer server, int stepMs)
    {
        _server = server;
        _stepMs = stepMs;
        _entities = ModHost.Services!.Resolve<ServerEntityApi>();
        _server.RotateCellMastersOf = RotateCellMasters;
    }

    /// <summary>Each cell the player is master of goes to another connected player in it, if there is one.</summary>
    private void RotateCellMasters(byte player)
    {
        foreach (var entity in _server.Entities())
        {
            var cell = Memory<CellScopeComponent>(entity);
            if (cell == null || cell->MasterClient != new PlayerId(player))
                continue;
            var next = _server.Players.FirstOrDefault(p => p.Key != player &&
                new FullCellId(p.Value.Area, p.Value.Cell) == cell->FullCellId).Key;
            var scope = *cell;
            scope.MasterClient = next == 0 ? PlayerId.Invalid : new PlayerId(next);
            _entities.ReplaceIndexed<CellScopeComponent, FullCellId>(new RawEntity(entity), scope);
            Console.WriteLine($"cell {scope.FullCellId.AreaId.Value}/{scope.FullCellId.CellId.Value} (entity {entity}): master {player} -> {(next == 0 ? "none" : next)}");
        }
    }

    public void Tick(int count)
    {
        for (var i = 0; i < count; i++)
        {
            _server.TimeMs += (uint)_stepMs;
            _time += _stepMs / 1000.0;
            _server.Tick(_stepMs / 1000f, _time);
            Listener?.Replicate();
        }
    }

    /// <summary>Runs one typed line; false on quit.</summary>
    public bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length == 0) return true;
        try
        {
            switch (words[0].ToLowerInvariant())
            {
                case "quit" or "exit": return false;
                case "help": Console.WriteLine(Help); break;
                case "connect": Connect(words); break;
                case "disconnect":
                    var leaving = byte.Parse(words[1]);
                    if (Listener?.Disconnect(leaving) != true) Disconnect(leaving);
                    break;
                case "players":
                    foreach (var (id, (area, cell)) in _server.Players)
                        Console.WriteLine($"player {id}: area {area.Value} cell {cell.Value}{(Listener?.PeerOf(id) is { } peer ? $" (network, {peer})" : "")}");
                    break;
                case "rpc" or "event": Send(words); break;
                case "messages":
                    if (_server.MessageNames.Count == 0) Console.WriteLine("no loaded mod declares messages");
                    foreach (var (code, name) in _server.MessageNames.OrderBy(m => m.Key)) Console.WriteLine($"{code}: {name}");
                    break;
                case "world": CreateWorld(); break;
                case "area": CreateArea(int.Parse(words[1])); break;
                case "cell": CreateCell(int.Parse(words[1]), uint.Parse(words[2])); break;
                case "entity": CreateEntity(words); break;
                case "set": Set(int.Parse(words[1]), words[2], string.Join(' ', words.Skip(3))); break;
                case "add": Add(int.Parse(words[1]), words[2], string.Join(' ', words.Skip(3))); break;
                case "delete": Console.WriteLine(_entities.Delete(new RawEntity(int.Parse(words[1]))) ? "deleted" : "no such entity"); break;
                case "tick": Tick(words.Length > 1 ? int.Parse(words[1]) : 1); Console.WriteLine($"time {_server.TimeMs} ms"); break;
                case "time":
                    Tick((int)(double.Parse(words[1], CultureInfo.InvariantCulture) * 1000 / _stepMs));
                    Console.WriteLine($"time {_server.TimeMs} ms");
                    break;
                case "list": List(); break;
                case "show": Show(int.Parse(words[1])); break;
                case "sent": PrintSent(); break;
                default: Console.WriteLine($"unknown command '{words[0]}', type 'help'"); break;
            }
        }
        catch (Exception ex) when (ex is FormatException or IndexOutOfRangeException or OverflowException or ArgumentException)
        {
            Console.WriteLine($"bad line: {ex.Message} (type 'help')");
        }
        catch (Exception ex)
        {
            Console.WriteLine($"failed: {(ex as TargetInvocationException)?.InnerException?.Message ?? ex.Message}");
        }
        return true;
    }

    private void Connect(string[] words)
    {
        var area = words.Length > 1 ? int.Parse(words[1]) : 0;
        var cell = words.Length > 2 ? uint.Parse(words[2]) : 0u;
        var id = ConnectPlayer(area);
        JoinArea(id, area, quiet: true);
        _server.Players[id] = (new AreaId(area), new CellId(cell));
        Console.WriteLine($"player {id} connected in area {area} cell {cell}; its player entity is {_playerEntities[id]}");
    }

    /// <summary>A player joins the server: its entity is made as an archetype (with the mixins mods add to players),
    /// then the host is told. It is in no area until it joins one.</summary>
    public byte ConnectPlayer(int area = 0)
    {
        var id = (byte)Enumerable.Range(1, 254).First(i => !_server.Players.ContainsKey((byte)i));
        _server.Players[id] = (new AreaId(0), new CellId(0));
        var player = ((ServerEntities)ModHost.Services!.Resolve<IEntities>()).Create<Player>();
        player.PlayerId = new PlayerId(id);
        var entity = EntityHandle.Of(player).Id;
        _playerEntities[id] = entity;
        _server.Raise(new ServerEventRecord { Kind = ServerEventRecord.PlayerConnected, Player = id, Account = Guid.NewGuid(), Area = area, Entity = entity });
        return id;
    }

    /// <summary>The player goes to an area (0: none): it leaves the one it was in, then joins the new one.</summary>
    public void JoinArea(byte player, int area, bool quiet = false)
    {
        var (from, _) = _server.Players[player];
        var entity = _playerEntities.GetValueOrDefault(player);
        if (from.Value != 0 && from.Value != area)
            _server.Raise(new ServerEventRecord { Kind = ServerEventRecord.PlayerLeftArea, Player = player, Area = from.Value, Entity = entity });
        _server.Players[player] = (new AreaId(area), new CellId(0));
        if (area != 0 && from.Value != area)
            _server.Raise(new ServerEventRecord { Kind = ServerEventRecord.PlayerJoinedArea, Player = player, Area = area, Entity = entity });
        if (!quiet)
            Console.WriteLine(area == 0 ? $"player {player} left area {from.Value}" : $"player {player} is in area {area}");
    }

    /// <summary>The area's master stays while it is in the area; else it is the first player in it (none when empty), as
    /// the native server hands out area masters.</summary>
    public void UpdateAreaMaster(int area)
    {
        var entity = AreaEntity(area);
        if (entity == 0)
            return;
        var scope = *Memory<AreaScopeComponent>(entity);
        var inArea = _server.Players.Where(p => p.Value.Area.Value == area).Select(p => p.Key).Order().ToList();
        if (inArea.Contains(scope.MasterClient.Value) || inArea.Count == 0 && scope.MasterClient == PlayerId.Invalid)
            return;
        scope.MasterClient = inArea.Count == 0 ? PlayerId.Invalid : new PlayerId(inArea[0]);
        _entities.ReplaceIndexed<AreaScopeComponent, AreaId>(new RawEntity(entity), scope);
        Console.WriteLine(inArea.Count == 0 ? $"area {area} has no master" : $"player {inArea[0]} is the master of area {area}");
    }

    /// <summary>The entity of an area (0 when there is none).</summary>
    private int AreaEntity(int area) =>
        _server.Entities().FirstOrDefault(e => Memory<AreaScopeComponent>(e) is var a && a != null && a->AreaId.Value == area);

    /// <summary>A network player in an area plays its main character there, as the native server gives a joining player
    /// one: the character it has, or one made in the area's scope and owned by it.</summary>
    public void GiveCharacter(byte player, int area)
    {
        var areaEntity = AreaEntity(area);
        if (areaEntity == 0 || _server.Entities().Any(e => Memory<MainCharacterComponent>(e) is var c && c != null && c->PlayerId == new PlayerId(player)))
            return;
        var entity = Create(typeof(MainCharacter), areaEntity, player);
        Console.WriteLine($"player {player}'s MainCharacter is entity {entity}");
        Set(entity, "MainCharacterComponent.PlayerId", player.ToString());
    }

    /// <summary>The player's active cells: it stands in the middle one, and becomes the master of each of them that has
    /// none, as the native server hands out cell masters.</summary>
    public void SetActiveCells(byte player, CellId[] cells)
    {
        var (area, _) = _server.Players[player];
        var here = cells.Length == 0 ? new CellId(0) : cells[cells.Length / 2];
        _server.Players[player] = (area, here);
        foreach (var entity in _server.Entities())
        {
            var scope = Memory<CellScopeComponent>(entity);
            if (scope == null || scope->FullCellId.AreaId != area || !cells.Contains(scope->FullCellId.CellId) || scope->MasterClient != PlayerId.Invalid)
                continue;
            var master = *scope;
            master.MasterClient = new PlayerId(player);
            _entities.ReplaceIndexed<CellScopeComponent, FullCellId>(new RawEntity(entity), master);
            Console.WriteLine($"player {player} is the master of cell {area.Value}/{master.FullCellId.CellId.Value} (entity {entity})");
        }
        Console.WriteLine($"player {player} is in cell {area.Value}/{here.Value} with {cells.Length} active cell(s)");
    }

    /// <summary>The player leaves its area, then the server: the host is told both, as the native server tells it.</summary>
    public void Disconnect(byte player)
    {
        if (!_server.Players.Remove(player, out var where))
        {
            Console.WriteLine("no such player");
            return;
        }

        var entity = _playerEntities.GetValueOrDefault(player);
        if (where.Area.Value != 0)
            _server.Raise(new ServerEventRecord { Kind = ServerEventRecord.PlayerLeftArea, Player = player, Area = where.Area.Value, Entity = entity });
        _server.Raise(new ServerEventRecord { Kind = ServerEventRecord.PlayerDisconnected, Player = player, Area = where.Area.Value, Entity = entity });
        // Then the server drops the player's entity.
        if (entity != 0) _entities.Delete(new RawEntity(entity));
        Console.WriteLine($"player {player} disconnected");
    }

    /// <summary>A client's message for the mods (code, payload), as the native server hands it to the host.</summary>
    public void Receive(byte player, ushort code, byte[] payload)
    {
        var name = _server.MessageNames.GetValueOrDefault(code, $"code {code}");
        var handled = _server.Receive(player, code, payload);
        Console.WriteLine(handled ? $"{name} from player {player} handled" : $"no handler took {name} from player {player}");
    }

    private void Send(string[] words)
    {
        var player = byte.Parse(words[1]);
        if (!_server.Players.ContainsKey(player))
        {
            Console.WriteLine($"player {player} is not connected");
            return;
        }

        var matches = _server.MessageNames
            .Where(m => m.Value == words[2] || m.Value.StartsWith(words[2] + " (", StringComparison.Ordinal)).ToList();
        if (matches.Count != 1)
        {
            Console.WriteLine(matches.Count == 0
                ? $"no loaded mod declares a message '{words[2]}' (see 'messages')"
                : $"'{words[2]}' names {matches.Count} messages; give the full name");
            return;
        }

        var writer = new NetDataWriter();
        foreach (var arg in words.Skip(3)) PutArgument(writer, arg);
        Receive(player, matches[0].Key, writer.CopyData());
    }

    private static void PutArgument(NetDataWriter writer, string arg)
    {
        var colon = arg.IndexOf(':');
        if (colon < 0) throw new FormatException($"argument '{arg}' is not type:value");
        var value = arg[(colon + 1)..];
        var inv = CultureInfo.InvariantCulture;
        switch (arg[..colon])
        {
            case "u8": writer.Put(byte.Parse(value, inv)); break;
            case "u16": writer.Put(ushort.Parse(value, inv)); break;
            case "u32": writer.Put(uint.Parse(value, inv)); break;
            case "u64": writer.Put(ulong.Parse(value, inv)); break;
            case "i32": writer.Put(int.Parse(value, inv)); break;
            case "i64": writer.Put(long.Parse(value, inv)); break;
            case "f32": writer.Put(float.Parse(value, inv)); break;
            case "f64": writer.Put(double.Parse(value, inv)); break;
            case "bool": writer.Put(bool.Parse(value)); break;
            case "str": writer.Put(value); break;
            case "hex": writer.Put(Convert.FromHexString(value)); break;
            default: throw new FormatException($"unknown argument type '{arg[..colon]}'");
        }
    }

    /// <summary>An archetype's entity carries the components the loaded mods add to the archetype (their mixins on the
    /// world, areas and cells), as the native server's archetypes do once the mods registered them.</summary>
    private static ComponentSet ComponentsOf(Type archetype) =>
        typeof(IArchetype).IsAssignableFrom(archetype)
            ? (ComponentSet)typeof(ArchetypeRegistry).GetMethod("ComponentsOf", BindingFlags.NonPublic | BindingFlags.Static)!
                .MakeGenericMethod(archetype).Invoke(null, null)!
            : ComponentSet.Of(archetype);

    /// <summary>An entity a player made, of an archetype, owned by it.</summary>
    internal int CreateOwned(Type archetype, byte owner) => Create(archetype, 0, owner);

    private int Create(Type archetype, int scope, byte owner = 0)
    {
        var entity = _entities.Create(ComponentsOf(archetype), scope == 0 ? null : new RawEntity(scope), owner == 0 ? null : new PlayerId(owner)).Id;
        _server.PostCreate(entity);
        return entity;
    }

    private void CreateWorld()
    {
        if (_world != 0)
        {
            Console.WriteLine($"the world is entity {_world}");
            return;
        }

        // The host makes the world on first use (a tick may have asked for it already): that one is the world.
        _world = EntityHandle.Of(((ServerEntities)ModHost.Services!.Resolve<IEntities>()).World).Id;
        _server.PostCreate(_world);
        _server.Raise(new ServerEventRecord { Kind = ServerEventRecord.WorldCreated, Entity = _world });
        Console.WriteLine($"world is entity {_world}; {_server.Seed(SeederScope.World, _world)} world seeder(s) ran");
    }

    private void CreateArea(int area)
    {
        if (_world == 0) CreateWorld();
        var entity = Create(typeof(Area), _world);
        var scope = *Memory<AreaScopeComponent>(entity);
        scope.AreaId = new AreaId(area);
        _entities.ReplaceIndexed<AreaScopeComponent, AreaId>(new RawEntity(entity), scope);
        Console.WriteLine($"area {area} is entity {entity}");
    }

    private void CreateCell(int area, uint cell)
    {
        var areaEntity = AreaEntity(area);
        if (areaEntity == 0)
        {
            Console.WriteLine($"no area {area}; create it with 'area {area}'");
            return;
        }

        var entity = Create(typeof(Cell), areaEntity);
        var scope = *Memory<CellScopeComponent>(entity);
        scope.FullCellId = new FullCellId(new AreaId(area), new CellId(cell));
        _entities.ReplaceIndexed<CellScopeComponent, FullCellId>(new RawEntity(entity), scope);
        Console.WriteLine($"cell {area}/{cell} is entity {entity}; {_server.Seed(SeederScope.Cell, entity)} cell seeder(s) ran");
    }

    private void CreateEntity(string[] words)
    {
        var archetype = AppDomain.CurrentDomain.GetAssemblies().SelectMany(Types)
            .Where(t => t.IsValueType && typeof(IArchetypeQueryable).IsAssignableFrom(t) && (t.Name == words[1] || t.FullName == words[1]))
            .ToList();
        if (archetype.Count != 1)
        {
            Console.WriteLine(archetype.Count == 0
                ? $"no archetype '{words[1]}' in the loaded assemblies (its mod may not be loaded)"
                : $"'{words[1]}' names {archetype.Count} archetypes; give the full name");
            return;
        }

        var entity = Create(archetype[0], words.Length > 2 ? int.Parse(words[2]) : 0, words.Length > 3 ? byte.Parse(words[3]) : (byte)0);
        Console.WriteLine($"{archetype[0].Name} is entity {entity}");
    }

    private void Set(int entity, string path, string value)
    {
        var dot = path.LastIndexOf('.');
        var (type, id) = ComponentOf(entity, path[..dot]);
        var memory = _server.Component(entity, id);
        var boxed = Read(type, memory);
        var member = path[(dot + 1)..];
        const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase;
        if (type.GetProperty(member, flags) is { CanWrite: true } property)
            property.SetValue(boxed, Parse(property.PropertyType, value));
        else if (type.GetField(member, flags) is { } field)
            field.SetValue(boxed, Parse(field.FieldType, value));
        else
            throw new ArgumentException($"{type.Name} has no settable member '{member}'");
        Replace(entity, type, memory, boxed);
        Console.WriteLine($"{type.Name} of {entity}: {Describe(type, boxed)}");
    }

    /// <summary>Writes a component's new value, an indexed one through the host's api (so that its index follows).</summary>
    internal void Replace(int entity, Type type, void* memory, object value)
    {
        var indexed = type.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IIndexedComponent<>));
        if (indexed == null)
            Write(type, memory, value);
        else
            typeof(ServerEntityApi).GetMethod(nameof(ServerEntityApi.ReplaceIndexed))!.MakeGenericMethod(type, indexed.GetGenericArguments()[0])
                .Invoke(_entities, [new RawEntity(entity), value]);
    }

    /// <summary>Adds an item to a list of a component, as the client's write of a networked list would.</summary>
    private void Add(int entity, string path, string value)
    {
        var dot = path.LastIndexOf('.');
        var (type, id) = ComponentOf(entity, path[..dot]);
        var memory = _server.Component(entity, id);
        var boxed = Read(type, memory);
        var add = type.GetMethod("Add" + path[(dot + 1)..], BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase)
                  ?? throw new ArgumentException($"{type.Name} has no list '{path[(dot + 1)..]}'");
        var item = add.GetParameters()[0].ParameterType;
        add.Invoke(boxed, [Parse(item.GetElementType() ?? item, value)]);
        Write(type, memory, boxed);
        Console.WriteLine($"{type.Name} of {entity}: {Describe(type, boxed)}");
    }

    private void List()
    {
        var entities = _server.Entities();
        if (entities.Count == 0) Console.WriteLine("no entities");
        foreach (var entity in entities)
        {
            var names = _server.ComponentNames.Where(c => _server.Component(entity, c.Key) != null).Select(c => ShortName(c.Value));
            Console.WriteLine($"{entity} (scope {_server.ScopeOf(entity)}): {string.Join(", ", names)}");
        }
    }

    private void Show(int entity)
    {
        foreach (var (id, name) in _server.ComponentNames.OrderBy(c => ShortName(c.Value), StringComparer.Ordinal))
        {
            var memory = _server.Component(entity, id);
            if (memory == null) continue;
            var type = TypeNamed(name);
            Console.WriteLine(type == null ? $"{ShortName(name)}: (type not loaded)" : $"{type.Name}: {Describe(type, Read(type, memory))}");
        }
    }

    private void PrintSent()
    {
        if (_server.Sent.Count == 0) Console.WriteLine("nothing was sent");
        foreach (var (player, messages) in _server.Sent)
        {
            Console.WriteLine($"to player {player}: {messages.Count} message(s)");
            foreach (var message in messages)
            {
                // The code at the head is a VarUShort: seven bits a byte, low bits first.
                var (code, at) = ((ushort)0, 0);
                for (var shift = 0; at < message.Length && shift < 16; shift += 7)
                {
                    code |= (ushort)((message[at] & 0x7F) << shift);
                    if ((message[at++] & 0x80) == 0) break;
                }
                var name = _server.MessageNames.TryGetValue(code, out var n) ? n : "?";
                Console.WriteLine($"  code {code} {name}: {Convert.ToHexString(message)}");
            }
        }
        _server.Sent.Clear();
    }

    private (Type Type, int Id) ComponentOf(int entity, string name)
    {
        foreach (var (id, full) in _server.ComponentNames)
        {
            if ((full == name || ShortName(full) == name) && _server.Component(entity, id) != null && TypeNamed(full) is { } type)
                return (type, id);
        }
        throw new ArgumentException($"entity {entity} has no component '{name}'");
    }

    private T* Memory<T>(int entity) where T : unmanaged =>
        (T*)_server.Component(entity, _entities.ComponentIdOf(typeof(T)));

    private static object Parse(Type type, string value)
    {
        var inv = CultureInfo.InvariantCulture;
        if (type == typeof(string)) return value;
        if (type == typeof(bool)) return value is "1" || bool.Parse(value);
        if (type.IsEnum) return Enum.Parse(type, value, true);
        if (type.IsPrimitive)
            return value.StartsWith("0x", StringComparison.OrdinalIgnoreCase)
                ? Convert.ChangeType(ulong.Parse(value[2..], NumberStyles.HexNumber, inv), type, inv)
                : Convert.ChangeType(value, type, inv);
        var parts = value.Split('/');
        var constructor = type.GetConstructors().FirstOrDefault(c => c.GetParameters().Length == parts.Length);
        if (constructor != null)
            return constructor.Invoke(constructor.GetParameters().Select((p, i) => Parse(p.ParameterType, parts[i])).ToArray());
        // Without such a constructor, a struct's public fields in their order.
        var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance).OrderBy(f => f.MetadataToken).ToArray();
        if (!type.IsValueType || fields.Length != parts.Length)
            throw new FormatException($"{type.Name} takes no {parts.Length} part value");
        var boxed = Activator.CreateInstance(type)!;
        for (var i = 0; i < fields.Length; i++)
            fields[i].SetValue(boxed, Parse(fields[i].FieldType, parts[i]));
        return boxed;
    }

    private static string Describe(Type type, object value)
    {
        var members = type.GetProperties(BindingFlags.Public | BindingFlags.Instance)
            .Where(p => p.GetIndexParameters().Length == 0)
            .Select(p => $"{p.Name}={p.GetValue(value)}")
            .Concat(type.GetFields(BindingFlags.Public | BindingFlags.Instance).Select(f => $"{f.Name}={f.GetValue(value)}"));
        return string.Join(", ", members);
    }

    internal static object Read(Type type, void* memory) =>
        typeof(Commands).GetMethod(nameof(ReadAt), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(type).Invoke(null, [(nint)memory])!;

    private static void Write(Type type, void* memory, object value) =>
        typeof(Commands).GetMethod(nameof(WriteAt), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(type).Invoke(null, [(nint)memory, value]);

    private static object ReadAt<T>(nint memory) => Unsafe.Read<T>((void*)memory)!;

    private static void WriteAt<T>(nint memory, object value) => Unsafe.Write((void*)memory, (T)value);

    internal static Type? TypeNamed(string fullName) =>
        AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(fullName, false)).FirstOrDefault(t => t != null);

    private static string ShortName(string fullName) => fullName[(Math.Max(fullName.LastIndexOf('.'), fullName.LastIndexOf('+')) + 1)..];

    private static IEnumerable<Type> Types(Assembly assembly)
    {
        try { return assembly.GetTypes(); }
        catch (ReflectionTypeLoadException ex) { return ex.Types.OfType<Type>(); }
    }
}
