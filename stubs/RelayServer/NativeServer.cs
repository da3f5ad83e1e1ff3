// Stand-in for the native relay server's side of the plugin host interface: it owns the entities (in the in-memory
// store), the network clock, the connected players and what was sent to them, fills the init structs the host reads
// and calls the callbacks the host returns.
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using BraviLor.Api.ECS.Components;
using BraviLor.Native.LowLevel;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Server.Sdk;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.Relay.Server.Sdk.Rpc;

namespace RelayServer;

internal sealed unsafe class NativeServer : IDisposable
{
    private static NativeServer? _current;

    private readonly InMemoryEntityStore _store = new();
    private readonly GCHandle _self;
    private ModPointers _mod;
    private nint _receiver;
    private nint _listener;
    private delegate* unmanaged<nint, ServerEventRecord*, void> _observe;
    private readonly Dictionary<int, Type?> _componentTypes = new();

    public NativeServer()
    {
        _current = this;
        _self = GCHandle.Alloc(this);
    }

    public uint TimeMs { get; set; }

    public SortedDictionary<byte, (AreaId Area, CellId Cell)> Players { get; } = new();

    public Dictionary<byte, List<byte[]>> Sent { get; } = new();

    public Dictionary<ushort, string> MessageNames { get; } = new();

    /// <summary>The components the host registered as the server's own (not replicated), by id.</summary>
    public HashSet<int> LocalComponents { get; } = new();

    /// <summary>What the server does with a message for a player besides keeping it (a network player's peer gets it).</summary>
    public Action<byte, byte[]>? Deliver { get; set; }

    /// <summary>Every component type name the host asked an id for, by id.</summary>
    public SortedDictionary<int, string> ComponentNames { get; } = new();

    public EcsApiPointers Ecs => _store.EcsApiPointers;

    public AotInitParams AotParams(string? modDirectory)
    {
        var init = new AotInitParams
        {
            AotPointers = new AotPointers { Context = GCHandle.ToIntPtr(_self), RegisterComponent = &RegisterComponent }
        };
        if (!string.IsNullOrEmpty(modDirectory))
        {
            var bytes = Encoding.UTF8.GetBytes(modDirectory);
            fixed (byte* data = bytes)
                init.ModDirectory = new NativeString256(data, bytes.Length, false);
        }
        return init;
    }

    public HostInitParams HostParams()
    {
        var context = GCHandle.ToIntPtr(_self);
        var ecs = _store.EcsApiPointers;
        ecs.GetComponentIdByName = &GetComponentIdByName;
        ecs.AddComponent = &AddComponent;
        var archetypes = _store.ArchetypePointers;
        archetypes.Context = context;
        archetypes.CreateEntity = &CreateEntity;
        archetypes.DeleteEntity = &DeleteEntity;
        return new HostInitParams
        {
            EcsApiPointers = ecs,
            ArchetypePointers = archetypes,
            NetworkTimePointers = new NetworkTimePointers { Context = context, GetCurrentTime = &GetCurrentTime },
            RpcApiPointers = new RpcApiPointers
            {
                Context = context, SendToOne = &SendToOne, NameMessageCode = &NameMessageCode, SetReceiver = &SetReceiver
            },
            PlayerApiPointers = new PlayerApiPointers
            {
                Context = context, PlayersInArea = &PlayersInArea, PlayersInCell = &PlayersInCell, RotateCellMasters = &RotateCellMasters
            },
            InternedStringsPointers = new InternedStringsPointers { Context = context },
            ServerEventsPointers = new ServerEventsPointers
            {
                Context = context, Subscribe = (nint)(delegate* unmanaged<nint, nint, delegate* unmanaged<nint, ServerEventRecord*, void>, void>)&Subscribe
            },
        };
    }

    public void Started(ModPointers mod) => _mod = mod;

    public bool Ticks => _mod.TickSystems != 0;

    public void Tick(float deltaTime, double time)
    {
        if (_mod.TickSystems != 0)
            Marshal.GetDelegateForFunctionPointer<TickSystemsDelegate>(_mod.TickSystems)(deltaTime, time);
    }

    public void PostCreate(int entity)
    {
        if (_mod.PostCreateEntityInit != 0)
            Marshal.GetDelegateForFunctionPointer<PostCreateEntityInitDelegate>(_mod.PostCreateEntityInit)(entity, false);
    }

    /// <summary>Runs the mods' seeders of the scope kind on the world or cell entity; how many ran.</summary>
    public int Seed(SeederScope scope, int entity)
    {
        var ran = 0;
        for (var i = 0; i < _mod.SeederCount; i++)
        {
            if (((SeederDescriptor*)_mod.Seeders)[i].Scope != scope)
                continue;
            Marshal.GetDelegateForFunctionPointer<SeedScopeDelegate>(_mod.SeedScope)(i, entity);
            ran++;
        }
        return ran;
    }

    /// <summary>A client's message (code, payload) handed to the host; false when no handler took it.</summary>
    public bool Receive(byte player, ushort code, byte[] payload)
    {
        if (_receiver == 0)
            return false;
        fixed (byte* data = payload)
            return Marshal.GetDelegateForFunctionPointer<RpcReceiveDelegate>(_receiver)(player, code, data, payload.Length) != 0;
    }

    /// <summary>Tells the host's observer what happened (the world created, ...).</summary>
    public void Raise(ServerEventRecord record)
    {
        if (_observe != null)
            _observe(_listener, &record);
    }

    /// <summary>What the server does when the host asks it to hand a player's cells to other players in them.</summary>
    public Action<byte>? RotateCellMastersOf { get; set; }

    /// <summary>All entity ids, in id order.</summary>
    public List<int> Entities()
    {
        var count = _store.EcsApiPointers.Query(_store.EcsApiPointers.Context, null, 0, 0, null, 0);
        var ids = new int[count];
        fixed (int* result = ids)
            _store.EcsApiPointers.Query(_store.EcsApiPointers.Context, null, 0, 0, result, count);
        return ids.ToList();
    }

    public int ScopeOf(int entity) => _store.EcsApiPointers.GetScope(_store.EcsApiPointers.Context, entity);

    public void* Component(int entity, int componentId) => _store.EcsApiPointers.GetComponent(_store.EcsApiPointers.Context, entity, componentId);

    public void Dispose()
    {
        _store.Dispose();
        if (_self.IsAllocated)
            _self.Free();
    }

    private static NativeServer Of(nint context) => (NativeServer)GCHandle.FromIntPtr(context).Target!;

    [UnmanagedCallersOnly]
    private static int RegisterComponent(nint context, byte* name, int length, int size, byte local)
    {
        var id = IdByName(name, length);
        if (local != 0)
            _current!.LocalComponents.Add(id);
        return id;
    }

    [UnmanagedCallersOnly]
    private static int GetComponentIdByName(byte* name, int length) => IdByName(name, length);

    private static int IdByName(byte* name, int length)
    {
        var server = _current!;
        var id = server._store.EcsApiPointers.GetComponentIdByName(name, length);
        server.ComponentNames[id] = Encoding.UTF8.GetString(name, length);
        return id;
    }

    /// <summary>The store adds the component; one with native parts (lists) gets them made, as the native server makes
    /// them for its components.</summary>
    [UnmanagedCallersOnly]
    private static void* AddComponent(nint context, int entity, int component, int size)
    {
        var server = _current!;
        var memory = server._store.EcsApiPointers.AddComponent(server._store.EcsApiPointers.Context, entity, component, size);
        if (!server._componentTypes.TryGetValue(component, out var type))
        {
            var name = server.ComponentNames.GetValueOrDefault(component);
            server._componentTypes[component] = type = name == null
                ? null
                : AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(name, false)).FirstOrDefault(t => t != null);
        }
        if (memory != null && type != null && typeof(INativeInit).IsAssignableFrom(type))
            typeof(NativeServer).GetMethod(nameof(InitAt), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(type).Invoke(null, [(nint)memory]);
        return memory;
    }

    private static void InitAt<T>(nint memory) where T : struct, INativeInit => Unsafe.AsRef<T>((void*)memory).Init(AllocatorKind.Persistent);

    [UnmanagedCallersOnly]
    private static void Subscribe(nint context, nint listener, delegate* unmanaged<nint, ServerEventRecord*, void> observe)
    {
        var server = Of(context);
        server._listener = listener;
        server._observe = observe;
    }

    [UnmanagedCallersOnly]
    private static void RotateCellMasters(nint context, byte player)
    {
        Of(context).RotateCellMastersOf?.Invoke(player);
    }

    [UnmanagedCallersOnly]
    private static int CreateEntity(nint context, int scope)
    {
        var store = Of(context)._store.ArchetypePointers;
        return store.CreateEntity(store.Context, scope);
    }

    [UnmanagedCallersOnly]
    private static byte DeleteEntity(nint context, int entity) => Delete(Of(context), entity);

    /// <summary>The host's entity-deleted callback runs first, then the store deletes.</summary>
    private static byte Delete(NativeServer server, int entity)
    {
        if (server._mod.EntityDeleted != 0)
            Marshal.GetDelegateForFunctionPointer<EntityDeletedDelegate>(server._mod.EntityDeleted)(entity);
        var store = server._store.ArchetypePointers;
        return store.DeleteEntity(store.Context, entity);
    }

    [UnmanagedCallersOnly]
    private static uint GetCurrentTime(nint context) => Of(context).TimeMs;

    [UnmanagedCallersOnly]
    private static void SendToOne(nint context, byte player, byte* data, int length, byte method)
    {
        var sent = Of(context).Sent;
        if (!sent.TryGetValue(player, out var messages))
            sent[player] = messages = new List<byte[]>();
        var message = new ReadOnlySpan<byte>(data, length).ToArray();
        messages.Add(message);
        Of(context).Deliver?.Invoke(player, message);
    }

    [UnmanagedCallersOnly]
    private static void NameMessageCode(nint context, ushort code, byte* name, int length) =>
        Of(context).MessageNames[code] = Encoding.UTF8.GetString(name, length);

    [UnmanagedCallersOnly]
    private static void SetReceiver(nint context, nint receiver) => Of(context)._receiver = receiver;

    [UnmanagedCallersOnly]
    private static int PlayersInArea(nint context, int area, byte* result, int capacity) =>
        Write(Of(context).Players.Where(p => p.Value.Area.Value == area).Select(p => p.Key).ToList(), result, capacity);

    [UnmanagedCallersOnly]
    private static int PlayersInCell(nint context, int area, uint cell, byte* result, int capacity) =>
        Write(Of(context).Players.Where(p => p.Value.Area.Value == area && p.Value.Cell.Value == cell).Select(p => p.Key).ToList(), result, capacity);

    private static int Write(List<byte> players, byte* result, int capacity)
    {
        for (var i = 0; i < Math.Min(players.Count, capacity); i++)
            result[i] = players[i];
        return players.Count;
    }
}
