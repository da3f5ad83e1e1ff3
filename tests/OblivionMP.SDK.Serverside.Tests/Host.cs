/*
 * Acts as the native relay server for the serverside tests. A single background thread runs all
 * host work, and Run blocks callers until their work finishes there. The constructor starts
 * ModHost on the mods folder, handing it function pointers to this class's static callbacks for
 * components, time, RPC, players and server events. Those callbacks share static state: the store,
 * the registered receiver, each master's area and cell, and the outbox. Tests create cells with
 * Cell, push client RPCs through the receiver with Rpc, and drain outgoing messages with Sent.
 */
using System.Collections.Concurrent;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Server.PluginHost;
using BraviLor.Relay.Server.Sdk;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Server.Entities;
using LiteNetLib.Utils;
using OblivionMP.SDK.Common;
using CoreWorld = BraviLor.SDK.Archetypes.Core.World;

namespace OblivionMP.SDK.Serverside.Tests;

// The plugin host and its statics (manifest offsets, started services) exist once per process: the tests share one.
[CollectionDefinition("Host", DisableParallelization = true)]
public class HostCollection : ICollectionFixture<Host>;

/// <summary>
/// Plays the native relay server for the tests: the plugin host is brought up on a mods folder holding
/// OblivionMP.SDK.Serverside, over an in-memory entity store, on one server thread, and the clients' RPCs go in as the
/// server hands them over.
/// </summary>
public sealed unsafe class Host : IDisposable
{
    /// <summary>
    /// Zero until the host calls SetReceiver; Rpc calls through it.
    /// </summary>
    private static nint _receiver;
    private static InMemoryEntityStore? _store;
    /// <summary>
    /// Keyed by master player. A later Cell call for the same player overwrites its entry, so each
    /// player is in one cell only.
    /// </summary>
    private static readonly Dictionary<byte, (AreaId Area, FullCellId Cell)> Players = new();
    private static readonly List<(byte Player, byte[] Message)> Outbox = new();
    /// <summary>
    /// Drained by the single background thread; CompleteAdding in Dispose ends its loop.
    /// </summary>
    private readonly BlockingCollection<Action> _work = new();

    public Host()
    {
        // Background, so a leftover thread does not keep the test process alive.
        new Thread(() => { foreach (var work in _work.GetConsumingEnumerable()) work(); }) { IsBackground = true }.Start();
        Run(() =>
        {
            // Loads OblivionMP.SDK.Common, so the loaded-assembly scan in GetComponentIdByName can
            // find its component types.
            _ = typeof(ServerRefIds).Assembly;
            _store = new InMemoryEntityStore();
            // The mods folder lies next to the test binaries and is passed as UTF-8 bytes.
            var mods = Encoding.UTF8.GetBytes(Path.Combine(AppContext.BaseDirectory, "mods"));
            var aot = new AotInitParams { AotPointers = new AotPointers { RegisterComponent = &RegisterComponent } };
            fixed (byte* path = mods)
                aot.ModDirectory = new NativeString256(path, mods.Length, false);

            ModHost.InitializeAotManaged(aot);
            // AddComponent and GetComponentIdByName are swapped for wrappers here, and the
            // wrappers call the store's own entries through _store.EcsApiPointers.
            var ecs = _store.EcsApiPointers;
            ecs.AddComponent = &AddComponent;
            ecs.GetComponentIdByName = &GetComponentIdByName;
            ModHost.InitializeManaged(new HostInitParams
            {
                EcsApiPointers = ecs,
                ArchetypePointers = _store.ArchetypePointers,
                NetworkTimePointers = new NetworkTimePointers { GetCurrentTime = &Now },
                RpcApiPointers = new RpcApiPointers { SendToOne = &SendToOne, SetReceiver = &SetReceiver },
                PlayerApiPointers = new PlayerApiPointers
                {
                    PlayersInArea = &PlayersInArea, PlayersInCell = &PlayersInCell, RotateCellMasters = &RotateCellMasters,
                },
                ServerEventsPointers = new ServerEventsPointers { Subscribe = (nint)(delegate* unmanaged<nint, nint, nint, void>)&Subscribe },
            });
            // Services is a non-public static property of ModHost, so it is read by reflection.
            Services = (IDependencyContainer)typeof(ModHost).GetProperty("Services", BindingFlags.NonPublic | BindingFlags.Static)!.GetValue(null)!;
            Entities = Services.Resolve<IEntities>();
            // One World entity is created for all tests sharing this host.
            World = Entities.Create<CoreWorld>();
        });
    }

    public IDependencyContainer Services { get; private set; } = null!;

    public IEntities Entities { get; private set; } = null!;

    public CoreWorld World { get; private set; }

    /// <summary>The players whose cells the host asked to hand on, in order.</summary>
    public static List<byte> Rotated { get; } = new();

    /// <summary>Runs on the server thread, where the host lives.</summary>
    public T Run<T>(Func<T> work)
    {
        // The result is captured by the closure and read after Run returns.
        T result = default!;
        Run(() => { result = work(); });
        return result;
    }

    public void Run(Action work)
    {
        // Exceptions on the server thread are captured and rethrown on the caller with their
        // original stack.
        ExceptionDispatchInfo? error = null;
        using var done = new ManualResetEventSlim();
        _work.Add(() =>
        {
            try { work(); }
            catch (Exception ex) { error = ExceptionDispatchInfo.Capture(ex); }
            finally { done.Set(); }
        });
        // Blocks the caller. Work already on the server thread must not call Run, since that one
        // thread would wait on itself.
        done.Wait();
        error?.Throw();
    }

    /// <summary>A cell of its own area (made as the native server makes them), mastered by a player.</summary>
    public Cell Cell(int area, uint cell, byte master) => Run(() =>
    {
        // Each call makes a new area, so two cells from this method never share one.
        var areaEntity = Entities.Create<Area>();
        areaEntity.AreaId = new AreaId(area);
        var cellEntity = Entities.Create<Cell>(areaEntity);
        cellEntity.FullCellId = new FullCellId(new AreaId(area), new CellId(cell));
        cellEntity.MasterClient = new PlayerId(master);
        Players[master] = (new AreaId(area), cellEntity.FullCellId);
        return cellEntity;
    });

    /// <summary>The live entities of an archetype.</summary>
    public List<T> All<T>() where T : struct, BraviLor.SDK.Archetypes.IArchetypeQueryable => Run(() =>
    {
        var found = new List<T>();
        // The enumerator is disposed when the lambda ends.
        using var e = Entities.Query<T>().GetEnumerator();
        while (e.MoveNext()) found.Add(e.Current);
        return found;
    });

    /// <summary>A client's RPC handed to the host as the native server does: its code, then its payload.</summary>
    public bool Rpc(byte player, BraviLor.Api.Multiplayer.Protocol.Enums.RelayMessageCode code, Action<NetDataWriter> payload)
    {
        var writer = new NetDataWriter();
        payload(writer);
        var bytes = writer.CopyData();
        // The manifest offset is added to the code. With an offset of 100, code 13 goes out as
        // 113.
        var wire = (ushort)((ushort)code + ServerRpcManifest.Offset);
        return Run(() =>
        {
            // The bytes stay pinned only for this call; a nonzero return from the receiver means
            // true.
            fixed (byte* data = bytes)
                return Marshal.GetDelegateForFunctionPointer<RpcReceiveDelegate>(_receiver)(player, wire, data, bytes.Length) != 0;
        });
    }

    /// <summary>What was sent to players since the last call.</summary>
    public List<(byte Player, byte[] Message)> Sent() => Run(() =>
    {
        // Copied and cleared on the server thread, so each message is returned once.
        var sent = Outbox.ToList();
        Outbox.Clear();
        return sent;
    });

    public void Dispose()
    {
        // The store is disposed on the server thread, then the queue is closed.
        Run(() => _store!.Dispose());
        _work.CompleteAdding();
    }

    /// <summary>
    /// Ignores size and locality and returns the store's id for the name.
    /// </summary>
    [UnmanagedCallersOnly]
    private static int RegisterComponent(nint context, byte* name, int length, int size, byte local) =>
        _store!.EcsApiPointers.GetComponentIdByName(name, length);

    /// <summary>
    /// Maps a component id to its managed type, or to null if no loaded assembly has it; filled and
    /// read only on the server thread.
    /// </summary>
    private static readonly Dictionary<int, Type?> ComponentTypes = new();

    [UnmanagedCallersOnly]
    private static int GetComponentIdByName(byte* name, int length)
    {
        // The type is looked up once per id. Misses are cached as null too, so a type that loads
        // later is not found.
        var id = _store!.EcsApiPointers.GetComponentIdByName(name, length);
        if (!ComponentTypes.ContainsKey(id))
        {
            var typeName = Encoding.UTF8.GetString(name, length);
            ComponentTypes[id] = AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetType(typeName, false)).FirstOrDefault(t => t != null);
        }
        return id;
    }

    /// <summary>The store adds the component; one with native parts (lists) gets them made, as the native server
    /// makes them for its components.</summary>
    [UnmanagedCallersOnly]
    private static void* AddComponent(nint context, int entity, int component, int size)
    {
        // After the store allocates, a component whose type implements INativeInit is initialized
        // in place by invoking InitAt<T> through reflection.
        var memory = _store!.EcsApiPointers.AddComponent(context, entity, component, size);
        if (memory != null && ComponentTypes.GetValueOrDefault(component) is { } type && typeof(INativeInit).IsAssignableFrom(type))
            typeof(Host).GetMethod(nameof(InitAt), BindingFlags.NonPublic | BindingFlags.Static)!.MakeGenericMethod(type).Invoke(null, [(nint)memory]);
        return memory;
    }

    /// <summary>
    /// AsRef points at the store's memory, so Init runs on the component itself, not on a copy.
    /// </summary>
    private static void InitAt<T>(nint memory) where T : struct, INativeInit =>
        System.Runtime.CompilerServices.Unsafe.AsRef<T>((void*)memory).Init(AllocatorKind.Persistent);

    /// <summary>
    /// The network time is fixed at 1000.
    /// </summary>
    [UnmanagedCallersOnly]
    private static uint Now(nint context) => 1000;

    /// <summary>
    /// Copies the bytes, since the native pointer is only read during this call.
    /// </summary>
    [UnmanagedCallersOnly]
    private static void SendToOne(nint context, byte player, byte* data, int length, byte method) =>
        Outbox.Add((player, new ReadOnlySpan<byte>(data, length).ToArray()));

    /// <summary>
    /// Records the players in the order the host asks for their cells to be handed on.
    /// </summary>
    [UnmanagedCallersOnly]
    private static void RotateCellMasters(nint context, byte player) => Rotated.Add(player);

    [UnmanagedCallersOnly]
    private static void SetReceiver(nint context, nint receiver) => _receiver = receiver;

    /// <summary>
    /// No listeners are kept, so no server events ever reach the host.
    /// </summary>
    [UnmanagedCallersOnly]
    private static void Subscribe(nint context, nint listener, nint observe)
    {
    }

    /// <summary>
    /// Matches by area id alone.
    /// </summary>
    [UnmanagedCallersOnly]
    private static int PlayersInArea(nint context, int area, byte* result, int capacity) =>
        Write(Players.Where(p => p.Value.Area.Value == area).Select(p => p.Key), result, capacity);

    /// <summary>
    /// Matches the full area and cell pair.
    /// </summary>
    [UnmanagedCallersOnly]
    private static int PlayersInCell(nint context, int area, uint cell, byte* result, int capacity) =>
        Write(Players.Where(p => p.Value.Cell == new FullCellId(new AreaId(area), new CellId(cell))).Select(p => p.Key), result, capacity);

    /// <summary>
    /// Writes at most capacity ids but returns the full count: 3 players with capacity 2 writes 2
    /// and returns 3.
    /// </summary>
    private static int Write(IEnumerable<byte> players, byte* result, int capacity)
    {
        var list = players.ToList();
        for (var i = 0; i < Math.Min(list.Count, capacity); i++)
            result[i] = list[i];
        return list.Count;
    }
}
