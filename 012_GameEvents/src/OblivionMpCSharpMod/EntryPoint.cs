/*
 * Exposes the static functions the native host calls over FFI to run the mod's lifetime: startup
 * in two stages, a per-frame Update, a save/load handoff with readiness polling, teardown, native
 * bindings and managed snippets. Each function gets a pointer to an argument block and its byte
 * size, and most check that size against the matching managed struct before reading or writing it.
 * They return 0 on success and 1 on error. State shared between calls lives in DI.Instance and a
 * few static fields: the tick counter that delays load and unload readiness by one frame, and the
 * one begun snippet with its cancellation source. Sync snippets finish inside one SnippetCall.
 * Async ones go through SnippetBegin, repeated SnippetStep and SnippetPoll calls, and optionally
 * SnippetCancel.
 */
using System.ComponentModel;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.Loader;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Text;
using System.Text.Json;
using DryIoc;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using LiteNetLib.Utils;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.Cef.Messaging;
using BraviLor.Cef.Rpc;
using BraviLor.SDK.Client;
using BraviLor.SDK.Client.Entities;
using BraviLor.SDK.Client.Systems;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using OblivionMpCSharpMod.Logging;
using OblivionMpCSharpMod.SnippetRuntime;
using BraviLor.Api.Multiplayer.Interop;
using BraviLor.SDK.Services;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;
using System.Net.Http;
using OblivionMpCSharpMod.Utils;

namespace OblivionMpCSharpMod;

/**
 * Entry point into the C# mod. The DLL is loaded by C++, and is only ever called through these static methods via FFI.
 *
 * All methods in this class are only intended to be called by C++
 */
[EditorBrowsable(EditorBrowsableState.Never)]
public static class EntryPoint
{
    /// <summary>
    /// Counts ECS ticks in Update. It only advances after EcsLoop.Tick returns without throwing,
    /// and the load and unload readiness checks compare against it.
    /// </summary>
    private static long _updateCount;

    /// <summary>
    /// Expects one pointer-sized value. A non-zero pointer throws inside the try, is logged and
    /// returns 1, so NativeTrackerRepo.Init is only reached with IntPtr.Zero.
    /// </summary>
    public static int InitNativeTracker(IntPtr args, int sizeBytes)
    {
        Logging.Logging.LogInformation("InitNativeTracker called in C#");

        // The logger is installed before the size check, so NativeLogging can log through the
        // interop provider even when the call is rejected.
        NativeLogging.Logger = LoggerFactory.Create(builder => builder.AddProvider(new InteropLoggerProvider())).CreateLogger("C#");

        if (sizeBytes != SizeOfHelper<nint>.Size)
        {
            return 1;
        }
        
        try
        {
            var memory = new Memory(args, sizeBytes);
            var nativeTracker = memory.Read<IntPtr>();

            if (nativeTracker != IntPtr.Zero)
            {
                throw new InvalidOperationException("Tracking is set up on the C++ side, but it is not set up on the C# side. Incompatible memory layouts will cause crashes!");
            }
            NativeTrackerRepo.Init(nativeTracker, AllocatorKind.Persistent);
        }
        catch (Exception e)
        {
            Logging.Logging.LogException(e, "Exception in InitNativeTracker");
            return 1;
        }

        return 0;
    }
    
    public static int DisposeNativeTracker(IntPtr args, int sizeBytes)
    {
        Logging.Logging.LogInformation("DisposeNativeTracker called in C#");

        // Takes no arguments, so a non-empty block returns 1. A throw while disposing is logged
        // but still returns 0.
        if (sizeBytes != 0)
        {
            return 1;
        }

        try
        {
            NativeTrackerRepo.Dispose();
        }
        catch (Exception e)
        {
            Logging.Logging.LogException(e, "Exception in DisposeNativeTracker");
        }

        return 0;
    }
    
    /// <summary>
    /// Folder of the mod assembly, used to find Config.json and the snippet assembly. Falls back to
    /// the working directory when no directory name can be taken from Location.
    /// </summary>
    private static string ModDirectory =>
        Path.GetDirectoryName(typeof(EntryPoint).Assembly.Location) ?? Environment.CurrentDirectory;

    /// <summary>
    /// One-time initialization of the mod, where everything is set up, but nothing is started yet.
    /// </summary>
    /// <param name="args">Pointer to unmanaged memory, containing the arguments. Only use this in the FFI layer!
    /// Do not directly pass this pointer to Dependency Injection etc.</param>
    /// <param name="sizeBytes">Size in bytes, used to check the ABI layout is as expected</param>
    /// <returns>0 in case of success, else error code</returns>
    public static int Init(IntPtr args, int sizeBytes)
    {
        Logging.Logging.LogInformation("Hello from managed .NET!");
        Logging.Logging.LogInformation($".NET version: {Environment.Version}");
        Logging.Logging.LogInformation("[OblivionMpCSharpMod] build 0.2.243.1419 (commit afe1bd8e)");

        try
        {
            // Hooked first, so exceptions thrown during the rest of startup are logged even if
            // something catches them.
            AppDomain.CurrentDomain.FirstChanceException += OnFirstChanceException;

            // A missing or unreadable file throws and becomes 1 in the catch below. Deserialize
            // returns null only when the file holds the JSON literal null, which the next check
            // handles.
            string jsonString = File.ReadAllText(Path.Combine(ModDirectory, "Config.json"));
            AppConfig? config = JsonSerializer.Deserialize<AppConfig>(jsonString);

            if (config == null)
            {
                Logging.Logging.LogError("Cannot find config file");
                return 1;
            }

            // The steps run in a fixed sequence: mods are loaded, schemas bootstrapped and
            // declarations registered before any mod is initialized with the container.
            DI.Instance.Init(ModDirectory, config);
            DI.Instance.ModLoader.LoadMods();
            SchemaBootstrap.InitializeFromLoadedAssemblies();
            DI.Instance.RegisterModDeclarations();
            DI.Instance.ModLoader.InitMods(DI.Instance);

            // Shape mappings, archetype extensions and tags are applied only after every mod has
            // run its init.
            DI.Instance.ApplyShapeMappings();
            DI.Instance.ApplyArchetypeExtensions();
            DI.Instance.ApplyArchetypeTags();

            // Friflo runs a system root's children in the order they were added, so the gate runs
            // ahead of the mod updates.
            DI.Instance.World.SystemRoot.Add(new ModSystemGate(DI.Instance.Resolve<IEntities>(), DI.Instance.Resolve<ILogger>()));
            DI.Instance.World.SystemRoot.Add(new ModSystemUpdates(DI.Instance));

            // Server RPC manifests draw offsets from the shared server provider before
            // networked-event manifests, because of the order of these two calls.
            SetUpClientRpcOffsets();
            SetUpServerRpcOffsets("ServerRpcManifest");
            SetUpServerRpcOffsets("NetworkedEventManifest");
            // Hosted services start only once all RPC codes have been assigned.
            DI.Instance.StartHostedServices();

            var modData = DI.Instance.Container.Resolve<ModData>();
            Logging.Logging.LogInformation("Player identity: {ClientId} (source: {Source})", modData.ClientId,
                modData.IsClientIdFromLauncher ? "launcher" : "Config.json");

            RelayUtils.InitRelay(DI.Instance, config.IpAddress, config.Port, modData.Ticket, config.NoDisconnect);
            Logging.Logging.LogInformation("Relay init: NoDisconnect={NoDisconnect}", config.NoDisconnect);
        }
        catch(Exception e)
        {
            Logging.Logging.LogException(e, "Exception during DI initialization");
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Initialization given access to game Unreal resources.
    /// </summary>
    /// <param name="args">Pointer to unmanaged memory, containing the arguments. Only use this in the FFI layer!
    /// Do not directly pass this pointer to Dependency Injection etc.</param>
    /// <param name="sizeBytes">Size in bytes, used to check the ABI layout is as expected</param>
    /// <returns>0 in case of success, else error code</returns>
    public static int InitUnreal(IntPtr args, int sizeBytes)
    {
        Logging.Logging.LogInformation("InitUnreal called in C#");

        try
        {
            // Mods get their late init before services start and before the CEF bindings are made.
            DI.Instance.ModLoader.LateInitMods(false, null);

            int started = ServiceRegistry.StartAll(DI.Instance);
            Logging.Logging.LogInformation("Started {Count} service(s)", started);

            // RPC handlers are bound to CEF before the CEF configuration is frozen.
            DI.Instance.Container.Resolve<CefRpcBinder>().BindAll();
            DI.Instance.Container.Resolve<CefConfiguration>().Freeze();

            // A running connection means this already ran, so the call returns 1 without starting
            // anything twice.
            if (!DI.Instance.Connection.IsRunning)
            {
                // The world is tied to the calling thread, then the ECS loop starts, then the
                // connection.
                DI.Instance.World.SetThread(Thread.CurrentThread);
                DI.Instance.EcsLoop.Start();
                DI.Instance.Connection.Start();
            }
            else
            {
                DI.Instance.Logger.LogError("Mod is already initialized");
                return 1;
            }
        }
        catch (Exception e)
        {
            Logging.Logging.LogException(e, "Exception during Unreal initialization");
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Orderly shutdown: drains in-flight snippets, stops the connection, deletes all entities,
    /// stops the ECS loop and finally disposes the container. Every stage is logged under the
    /// [Teardown] prefix.
    /// </summary>
    public static int DeInit(IntPtr args, int sizeBytes)
    {
        Logging.Logging.LogInformation("DeInit called in C#");

        try
        {
            // In-flight snippets are drained while the connection, world and container are all
            // still intact.
            SnippetTeardownSession.DrainForUnload();

            Logging.Logging.LogInformation("[Teardown] DeInit: stopping connection...");
            if (DI.Instance.Connection.IsRunning)
            {
                DI.Instance.Connection.Stop();
            }
            Logging.Logging.LogInformation("[Teardown] DeInit: connection stopped.");

            // Deletion runs after the connection stops and before the loop stops and the container
            // is disposed, since it reads DI.Instance.World.
            DeleteAllEntities();

            Logging.Logging.LogInformation("[Teardown] DeInit: stopping ECS loop...");
            if (DI.Instance.EcsLoop.IsRunning)
            {
                DI.Instance.EcsLoop.Stop();
            }
            Logging.Logging.LogInformation("[Teardown] DeInit: disposing container...");
            DI.Instance.Dispose();
            Logging.Logging.LogInformation("[Teardown] DeInit: complete.");
        }
        catch(Exception e)
        {
            Logging.Logging.LogException(e, "Exception during shutdown");
            return 1;
        }

        return 0;
    }

    /// <summary>
    /// Exchanged with C++ as raw memory, so the field order and layout must match the native
    /// struct; the size checks below reject a mismatch. The flags are bytes, zero or non-zero, and
    /// AreaId only counts when HasArea is non-zero.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    private struct ReconnectHandoff
    {
        public byte WasConnected;
        public byte HasArea;
        public AreaId AreaId;
    }

    /// <summary>
    /// Writes the connection's session into the caller's block so the host can keep it across a
    /// load and pass it back to BeginRestoreAfterLoad.
    /// </summary>
    public static int CaptureReconnectState(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != SizeOfHelper<ReconnectHandoff>.Size)
        {
            Logging.Logging.LogError("CaptureReconnectState invalid size: C++ {Actual} != {Expected} C#", sizeBytes, SizeOfHelper<ReconnectHandoff>.Size);
            return 1;
        }
        try
        {
            var session = DI.Instance.Connection.CaptureSession();
            // Without a server area the block stores default(AreaId) with HasArea 0, so the reader
            // can tell it apart from a real area.
            var handoff = new ReconnectHandoff
            {
                WasConnected = (byte)(session.WasConnected ? 1 : 0),
                HasArea = (byte)(session.ServerArea is not null ? 1 : 0),
                AreaId = session.ServerArea ?? default,
            };
            var memory = new Memory(args, sizeBytes);
            memory.Write(handoff);
            Logging.Logging.LogInformation("CaptureReconnectState: connected={Connected}, area={Area}", session.WasConnected, session.ServerArea);
        }
        catch(Exception e)
        {
            Logging.Logging.LogException(e, "Exception in CaptureReconnectState");
            return 1;
        }
        return 0;
    }

    public static int BeginRestoreAfterLoad(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != SizeOfHelper<ReconnectHandoff>.Size)
        {
            Logging.Logging.LogError("BeginRestoreAfterLoad invalid size: C++ {Actual} != {Expected} C#", sizeBytes, SizeOfHelper<ReconnectHandoff>.Size);
            return 1;
        }
        try
        {
            var memory = new Memory(args, sizeBytes);
            var handoff = memory.Read<ReconnectHandoff>();
            // HasArea chooses between the stored id and null. WasConnected is true for any
            // non-zero byte.
            AreaId? serverArea = handoff.HasArea != 0 ? handoff.AreaId : null;
            DI.Instance.Connection.BeginRestoreAfterLoad(handoff.WasConnected != 0, serverArea);
        }
        catch(Exception e)
        {
            Logging.Logging.LogException(e, "Exception in BeginRestoreAfterLoad");
            return 1;
        }
        return 0;
    }

    // Update count at which completion was first observed; readiness is only reported once at
    // least one further Update tick has run since then.
    private static long? _loadReadyFrame;

    /// <summary>
    /// Polled by the host after BeginRestoreAfterLoad. It writes 1 or 0 as a 4-byte int and returns
    /// 0 even when the check threw, in which case 0 is written.
    /// </summary>
    public static int IsRestoreAfterLoadComplete(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != SizeOfHelper<int>.Size)
        {
            return 1;
        }

        bool ready = false;
        try
        {
            if (DI.Instance.Connection.IsRestoreAfterLoadComplete())
            {
                // Example: completion first seen at count 10 stores 10 and reports 0. Once Update
                // raises the count to 11, the next poll reports 1. A false reading in between
                // resets the stored frame, and the wait starts over.
                _loadReadyFrame ??= _updateCount;
                ready = _updateCount > _loadReadyFrame;
            }
            else
            {
                _loadReadyFrame = null;
            }
        }
        catch(Exception e)
        {
            Logging.Logging.LogException(e, "Exception in IsRestoreAfterLoadComplete");
        }
        var memory = new Memory(args, sizeBytes);
        memory.Write(ready ? 1 : 0);
        return 0;
    }

    public static int BeginCleanUpBeforeUnload(IntPtr args, int sizeBytes)
    {
        try
        {
            // Cleared before cleanup starts, so a frame left over from an earlier unload cannot
            // make the next completion check report ready early.
            _unloadReadyFrame = null;
            DI.Instance.Connection.BeginCleanUpBeforeUnload();
        }
        catch(Exception e)
        {
            Logging.Logging.LogException(e, "Exception in BeginCleanUpBeforeUnload");
            return 1;
        }
        return 0;
    }

    // Same one-tick delay as IsRestoreAfterLoadComplete above.
    private static long? _unloadReadyFrame;

    public static int IsCleanUpBeforeUnloadComplete(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != SizeOfHelper<int>.Size)
        {
            return 1;
        }

        bool ready = false;
        try
        {
            if (DI.Instance.Connection.IsCleanUpBeforeUnloadComplete())
            {
                // Keeps the first count at which cleanup was seen complete, so 1 is written only
                // after at least one more Update tick.
                _unloadReadyFrame ??= _updateCount;
                ready = _updateCount > _unloadReadyFrame;
            }
            else
            {
                _unloadReadyFrame = null;
            }
        }
        catch(Exception e)
        {
            Logging.Logging.LogException(e, "Exception in IsCleanUpBeforeUnloadComplete");
        }
        var memory = new Memory(args, sizeBytes);
        memory.Write(ready ? 1 : 0);
        return 0;
    }

    /// <summary>
    /// Queues a delete for every entity currently in the world on the world's command buffer and
    /// plays the buffer back, so every entity is removed.
    /// </summary>
    private static void DeleteAllEntities()
    {
        // Structural changes are not allowed while a Friflo query is being enumerated, so deletes
        // are queued and then applied together by Playback.
        Store store = DI.Instance.World;
        CommandBuffer commandBuffer = store.GetCommandBuffer();

        int queued = 0;
        foreach (Entity entity in store.Query().Entities)
        {
            Logging.Logging.LogInformation("[Teardown] queue delete entity id={Id}", entity.Id);
            commandBuffer.DeleteEntity(entity.Id);
            queued++;
        }

        Logging.Logging.LogInformation("[Teardown] playing back deletes for {Count} entities...", queued);
        commandBuffer.Playback();
        Logging.Logging.LogInformation("[Teardown] playback complete ({Count} entities deleted).", queued);
    }

    /// <summary>
    /// Gives each client RPC handler its block of message codes from the client offset provider.
    /// </summary>
    private static void SetUpClientRpcOffsets()
    {
        // A registration qualifies when its implementation type, or its service type if the
        // factory has none, derives from ClientRpcHandler and it is singleton or has no explicit
        // reuse. Sorting by registration order keeps the code assignment the same for the same
        // registrations.
        var rpcClasses = DI.Instance.Container.GetServiceRegistrations()
            .Where(r => typeof(ClientRpcHandler).IsAssignableFrom(r.Factory.ImplementationType ?? r.ServiceType))
            .Where(r => r.Factory.Reuse is null or SingletonReuse)
            .OrderBy(t => t.FactoryRegistrationOrder)
            .ToList();

        Logging.Logging.LogDebug("Found {RpcCount} client RPC classes", rpcClasses.Count);

        var offsetProvider = DI.Instance.Container.Resolve<RpcOffsetProvider>(OffsetProviderKey.Client);

        foreach (var rpcClass in rpcClasses)
        {
            // Resolve with the registration's own service key so the same instance is initialized
            // that the container hands out for this registration.
            var handler = (ClientRpcHandler)DI.Instance.Container.Resolve(rpcClass.ServiceType, serviceKey: rpcClass.OptionalServiceKey);

            // Example: if Initialize moves CurrentOffset from 10 to 14, the handler's codes are
            // logged as 10..13.
            ushort beforeOffset = offsetProvider.CurrentOffset;
            handler.Initialize(offsetProvider);
            Logging.Logging.LogDebug("Registered RPC class {RpcClass} with codes {BeforeOffset}..{AfterOffset}",
                    rpcClass.ServiceType.FullName, beforeOffset, offsetProvider.CurrentOffset - 1);
        }
    }

    // Finds the generated ServerRpcManifest of every loaded assembly and assigns each contract set
    // a base offset from the server offset provider, in order of the manifest Id.
    private static void SetUpServerRpcOffsets(string manifestName)
    {
        // Loads mod dependency assemblies so their manifests appear in GetAssemblies.
        DI.Instance.ModLoader.LoadModDependencyAssemblies();

        var serverOffsetProvider = DI.Instance.Container.Resolve<RpcOffsetProvider>(OffsetProviderKey.Server);

        var discovered = new List<(string Id, ushort Count, PropertyInfo OffsetProp)>();
        foreach (var asm in AppDomain.CurrentDomain.GetAssemblies())
        {
            // Through reflection, a C# static class is both abstract and sealed, so only a static
            // type with this name matches. Only the first such type in an assembly is used.
            Type? manifest = AssemblyTypes.Loadable(asm, DI.Instance.Logger)
                .FirstOrDefault(t => t is not null
                                     && t.Name == manifestName
                                     && t.IsAbstract && t.IsSealed);
            if (manifest is null) continue;

            FieldInfo? countField = manifest.GetField("TotalEventCount", BindingFlags.Public | BindingFlags.Static);
            PropertyInfo? offsetProp = manifest.GetProperty("Offset", BindingFlags.Public | BindingFlags.Static);
            FieldInfo? idField = manifest.GetField("Id", BindingFlags.Public | BindingFlags.Static);
            if (countField is null || offsetProp is null || idField is null)
            {
                // Log and skip a manifest of an unexpected shape instead of failing the whole load.
                Logging.Logging.LogError("Assembly {Assembly} has ServerRpcManifest but is missing expected members - possible generator version mismatch.", asm.GetName().Name);
                continue;
            }

            // These members are static, which is why null is passed as the target. The first
            // assembly in GetAssemblies order wins for an Id; later copies are logged, and this
            // method leaves their Offset unset.
            string id = (string)idField.GetValue(null)!;
            if (discovered.Any(m => m.Id == id))
            {
                Logging.Logging.LogError("Contract set {Id} is loaded twice ({Assembly}), keeping the first copy's offset.", id, asm.FullName);
                continue;
            }

            discovered.Add((id, (ushort)countField.GetValue(null)!, offsetProp));
        }

        // Offsets follow ordinal Id order, not load order. Example: sets B with 3 events and A
        // with 5 are found in that order; A takes its 5 codes first, then B takes its 3.
        foreach (var (id, count, offsetProp) in discovered.OrderBy(m => m.Id, StringComparer.Ordinal))
        {
            ushort offset = serverOffsetProvider.GetNextOffset(count);
            offsetProp.SetValue(null, offset);
            Logging.Logging.LogInformation("Assigned server RPC offset {Offset} ({Count} events) to contract set {Id}", offset, count, id);
        }
    }

    /// <summary>
    /// Runs the ECS once.
    /// </summary>
    /// <param name="args">Pointer to unmanaged memory, containing the arguments. Only use this in the FFI layer!
    /// Do not directly pass this pointer to Dependency Injection etc.</param>
    /// <param name="sizeBytes">Size in bytes, used to check the ABI layout is as expected</param>
    /// <returns>0 in case of success, else error code</returns>
    public static int Update(IntPtr args, int sizeBytes)
    {
        // The block holds one 4-byte float, the frame delta. If the loop is not running, the call
        // succeeds without ticking or counting.
        if (sizeBytes != SizeOfHelper<float>.Size)
        {
            Logging.Logging.LogError("Update arguments invalid size: C++ {Actual} != {Expected} C#", sizeBytes, SizeOfHelper<float>.Size);
            return 1;
        }

        if (DI.Instance.EcsLoop.IsRunning)
        {
            try
            {
                var memory = new Memory(args, sizeBytes);
                float dt = memory.Read<float>();

                DI.Instance.EcsLoop.Tick(dt);
                // Counted right after a successful tick. If PushSnapshot or the CEF pump then
                // throws, 1 is returned but the count has already moved.
                _updateCount++;

                DI.Instance.NetworkIdRegistry.PushSnapshot();

                DI.Instance.Container.Resolve<CefMessagePump>().Pump();
            }
            catch (Exception e)
            {
                Logging.Logging.LogException(e, "Exception during ECS loop tick");
                return 1;
            }
        }

        return 0;
    }

    // Logs the current state of the browser host.
    public static int CefState(IntPtr args, int sizeBytes)
    {
        try
        {
            var cef = DI.Instance.Cef;
            Logging.Logging.LogInformation("[CefManaged] adopted={Adopted} scheme={Scheme} viewports={Viewports} browsers={Browsers}",
                cef.IsAdopted, cef.IsSchemeInstalled, cef.Viewports.Count, cef.Browsers.Count);
            return 0;
        }
        catch (Exception e)
        {
            Logging.Logging.LogError(e, "[CefManaged] Reading CEF state failed.");
            return 1;
        }
    }

    /// <summary>
    /// Binds the mod's native bridge.
    /// </summary>
    public static int BindNative(IntPtr args, int sizeBytes)
    {
        // Both SizeOfHelper and Marshal.SizeOf are logged, because the unmanaged and marshalled
        // sizes can differ for a struct with non-blittable fields.
        if (sizeBytes != SizeOfHelper<NativeBinding>.Size)
        {
            Logging.Logging.LogError("BindNative arguments invalid size: C++ {Actual} != {Expected} C# / {Marshalled} C# Marshal", sizeBytes, SizeOfHelper<NativeBinding>.Size, Marshal.SizeOf<NativeBinding>());
            return 1;
        }

        var memory = new Memory(args, sizeBytes);
        var binding = memory.Read<NativeBinding>();
        DI.Instance.BindNative(binding);

        return 0;
    }

    /// <summary>
    /// Returns the managed-side binding of this module to the native side.
    /// </summary>
    public static int GetManagedBinding(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != SizeOfHelper<ManagedBinding>.Size)
        {
            Logging.Logging.LogError("GetManagedBinding arguments invalid size: C++ {Actual} != {Expected} C#", sizeBytes, SizeOfHelper<ManagedBinding>.Size);
            return 1;
        }

        // The binding is copied into the caller's block; the native side reads it after the 0
        // return.
        var binding = DI.Instance.GetManagedBinding();
        var memory = new Memory(args, sizeBytes);
        memory.Write(binding);

        return 0;
    }

    /// <summary>
    /// Returns the number of registered native component types.
    /// </summary>
    public static int GetNativeComponentCount(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != Marshal.SizeOf<int>())
        {
            Logging.Logging.LogError("GetNativeComponentCount arguments invalid size: C++ {Actual} != {Expected} C#", sizeBytes, SizeOfHelper<int>.Size);
            return 1;
        }

        // Written back as one 4-byte int.
        int count = DI.Instance.NativeComponentRegistry.GetComponentTypes().Count;
        var memory = new Memory(args, sizeBytes);
        memory.Write(count);

        return 0;
    }

    /// <summary>
    /// Each fixed char buffer holds 2048 UTF-16 chars (4096 bytes) inline, so the struct is one
    /// flat block whose layout must match the native side field for field.
    /// </summary>
    private unsafe struct NativeComponentEntryArgs
    {
        public int Index;
        public int NameLength;
        public fixed char Name[2048];
        public int Size;
        public byte Blittable;
    }

    private unsafe struct ResolveNativeComponentNameArgs
    {
        public int InputNameLength;
        public fixed char InputName[2048];
        public int OutputNameLength;
        public fixed char OutputName[2048];
    }

    /// <summary>
    /// Logs every first-chance exception, except cancellations and HTTP request failures.
    /// </summary>
    private static void OnFirstChanceException(object? sender, FirstChanceExceptionEventArgs e)
    {
        if (e is null)
        {
            return;
        }

        // The event fires for every thrown exception, including ones caught later. Cancellations
        // and HTTP request failures are not logged here.
        if (e.Exception is OperationCanceledException or HttpRequestException)
        {
            return;
        }

        Logging.Logging.LogException(e.Exception, "Exception occurred");
    }

    private static ManagedSnippetRegistry? _snippets;

    // Built lazily on first use.
    private static ManagedSnippetRegistry Snippets => _snippets ??= BuildSnippetRegistry();

    private const string SnippetAssemblyFileName = "OblivionMpCSharpMod.Snippets.dll";

    private static ManagedSnippetRegistry BuildSnippetRegistry()
    {
        var logger = DI.Instance.Logger;
        // The mod's own assembly is always scanned, and the optional snippet assembly is added
        // after it.
        var assemblies = new List<Assembly>
        {
            typeof(EntryPoint).Assembly,
        };

        // A sibling snippet assembly participates simply by existing in the mod folder.
        Assembly? extra = TryLoadSnippetAssembly(logger);
        if (extra is not null)
        {
            assemblies.Add(extra);
        }

        return new ManagedSnippetRegistry(logger, assemblies.ToArray());
    }

    private static Assembly? TryLoadSnippetAssembly(ILogger logger)
    {
        string path = Path.Combine(ModDirectory, SnippetAssemblyFileName);

        try
        {
            if (!File.Exists(path))
            {
                logger.LogInformation("Managed snippet assembly not present ({Path}); C# snippets limited to the mod built-ins.", path);
                return null;
            }

            // Loading into the mod assembly's own load context, or Default if it has none, makes
            // the snippet assembly bind to the same copies of shared assemblies the mod uses.
            AssemblyLoadContext context = AssemblyLoadContext.GetLoadContext(typeof(EntryPoint).Assembly) ?? AssemblyLoadContext.Default;
            Assembly assembly = context.LoadFromAssemblyPath(path);
            logger.LogInformation("Loaded managed snippet assembly {Name}.", assembly.GetName().Name);
            return assembly;
        }
        catch (Exception e)
        {
            // Any load failure falls back to the built-ins instead of failing the caller.
            logger.LogWarning(e, "Failed to load the managed snippet assembly {Path}; using mod built-ins only.", path);
            return null;
        }
    }

    /// <summary>
    /// The name is UTF-8, up to 128 bytes, with no terminator; its length goes in NameLen. Up to 16
    /// one-byte parameter type codes follow.
    /// </summary>
    private unsafe struct SnippetEntryArgs
    {
        public int Index;                      // in
        public int Found;                      // out; 0 = index out of range
        public int NameLen;                    // out
        public fixed byte Name[128];
        public int ParamCount;                 // out
        public fixed byte ParamTypes[16];      // out, first `ParamCount` meaningful
    }

    public static int SnippetCount(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != Marshal.SizeOf<int>())
        {
            Logging.Logging.LogError("SnippetCount invalid size: C++ {Actual} != {Expected} C#", sizeBytes, Marshal.SizeOf<int>());
            return 1;
        }

        var memory = new Memory(args, sizeBytes);
        memory.Write(Snippets.Catalog.Count);
        return 0;
    }

    // Describes the snippet at an index of the catalog: its name and parameter types.
    public static unsafe int SnippetEntry(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != Marshal.SizeOf<SnippetEntryArgs>())
        {
            Logging.Logging.LogError("SnippetEntry invalid size: C++ {Actual} != {Expected} C#", sizeBytes, Marshal.SizeOf<SnippetEntryArgs>());
            return 1;
        }

        // ReadRef returns a reference into the caller's memory, so every assignment to entry
        // writes straight back to the native block.
        ref var entry = ref new Memory(args, sizeBytes).ReadRef<SnippetEntryArgs>();
        // An index out of range, including a negative one, sets Found to 0 and returns 0, leaving
        // the other out fields as they were.
        entry.Found = entry.Index >= 0 && entry.Index < Snippets.Catalog.Count ? 1 : 0;
        if (entry.Found == 0)
        {
            return 0;
        }

        ManagedSnippet snippet = Snippets.Catalog[entry.Index];
        fixed (byte* name = entry.Name)
        {
            entry.NameLen = WriteUtf8(name, 128, snippet.Name);
        }
        // Example: a snippet with 20 parameters reports ParamCount 16, and only the first 16 type
        // codes are copied.
        entry.ParamCount = Math.Min(snippet.ParamTypes.Count, 16);
        for (int i = 0; i < entry.ParamCount; i++)
        {
            entry.ParamTypes[i] = (byte)snippet.ParamTypes[i];
        }
        return 0;
    }

    /// <summary>
    /// Copies at most cap bytes of the UTF-8 encoding, writes no terminator, and returns the count
    /// copied. Example: "abc" gives 3, and a 200-byte string with cap 128 gives 128, cut by bytes
    /// rather than by characters.
    /// </summary>
    private static unsafe int WriteUtf8(byte* dest, int cap, string s)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        int length = Math.Min(bytes.Length, cap);
        for (int i = 0; i < length; i++)
        {
            dest[i] = bytes[i];
        }

        return length;
    }

    /// <summary>
    /// SnippetBegin reads all four fields: the name and its byte length, and ArgCount values at
    /// ArgsPtr.
    /// </summary>
    private unsafe struct SnippetBeginArgs
    {
        public int NameLen;           // out
        public fixed byte Name[128];  // out
        public int ArgCount;          // out
        public nint ArgsPtr;          // out (native address of the SnippetValueNative array)
    }

    /// <summary>
    /// One native block carries the name and arguments in and the outcome back out. ReturnStr and
    /// Error each hold up to 512 bytes.
    /// </summary>
    private unsafe struct SnippetCallArgs
    {
        public int NameLen;           // in
        public fixed byte Name[128];  // in
        public int ArgCount;          // in
        public nint ArgsPtr;          // in (native address of the SnippetValueNative array)
        public int Ok;                // out
        public int HasReturn;         // out
        public SnippetValueNative Return;
        public int ReturnStrLen;      // out
        public fixed byte ReturnStr[512]; // out
        public int ErrorLen;          // out
        public fixed byte Error[512]; // out
    }

    /// <summary>
    /// Only one begun snippet is tracked at a time. SnippetCall never touches these fields, so a
    /// sync call leaves a begun snippet alone.
    /// </summary>
    private static ManagedSnippetExecution? _currentExecution;
    private static CancellationTokenSource? _currentCts;

    // Starts a snippet as the current execution, which SnippetStep runs on and SnippetPoll reports (a failure to start
    // too); SnippetCancel cancels it.
    public static unsafe int SnippetBegin(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != Marshal.SizeOf<SnippetBeginArgs>())
        {
            Logging.Logging.LogError("SnippetBegin invalid size: C++ {Actual} != {Expected} C#", sizeBytes, Marshal.SizeOf<SnippetBeginArgs>());
            return 1;
        }

        ref var begin = ref new Memory(args, sizeBytes).ReadRef<SnippetBeginArgs>();
        // A new begin replaces both fields, so an earlier snippet that was never polled to
        // completion can no longer be stepped, polled or cancelled.
        _currentCts = new CancellationTokenSource();
        fixed (byte* name = begin.Name)
        {
            // A failed start comes back as an already completed execution, so the host reads it
            // through SnippetPoll like any other result.
            _currentExecution = StartSnippet(ReadUtf8(name, begin.NameLen), begin.ArgCount, begin.ArgsPtr, _currentCts.Token);
        }
        return 0;
    }

    // Runs a sync snippet to its end and writes its result.
    public static unsafe int SnippetCall(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != Marshal.SizeOf<SnippetCallArgs>())
        {
            Logging.Logging.LogError("SnippetCall invalid size: C++ {Actual} != {Expected} C#", sizeBytes, Marshal.SizeOf<SnippetCallArgs>());
            return 1;
        }

        ref var call = ref new Memory(args, sizeBytes).ReadRef<SnippetCallArgs>();
        string name;
        fixed (byte* bytes = call.Name)
        {
            name = ReadUtf8(bytes, call.NameLen);
        }
        // Async kinds are refused with a failure result. Any other name, including one TryGet does
        // not find, goes to StartSnippet, and its Result is read straight away.
        SnippetCallResult result = Snippets.TryGet(name, out ManagedSnippet? snippet) && snippet.Kind is ReturnKind.AsyncVoid or ReturnKind.AsyncValue
            ? SnippetCallResult.Failure($"snippet '{name}' is async: begin it, then step and poll it")
            : StartSnippet(name, call.ArgCount, call.ArgsPtr, CancellationToken.None).Result;

        call.Ok = result.Ok ? 1 : 0;
        // Only the fields for the case at hand are written: ErrorLen is 0 on success, ReturnStrLen
        // is set only for a string return, and Return only through the string or numeric branch.
        call.HasReturn = result.Return is null ? 0 : 1;
        fixed (byte* error = call.Error)
        fixed (byte* text = call.ReturnStr)
        {
            call.ErrorLen = result.Ok ? 0 : WriteUtf8(error, 512, result.Error ?? "snippet failed");
            if (result.Return?.Type == SnippetType.WString)
            {
                call.Return.Type = (byte)SnippetType.WString;
                call.ReturnStrLen = WriteUtf8(text, 512, (string)result.Return.Value!);
            }
            else if (result.Return is not null)
            {
                SnippetInterop.WriteNumericReturn(ref call.Return, result.Return);
            }
        }
        return 0;
    }

    /// <summary>
    /// The native length is clamped to the 128-byte buffer: 200 reads 128 bytes, and a negative
    /// length reads none.
    /// </summary>
    private static unsafe string ReadUtf8(byte* source, int length) => Encoding.UTF8.GetString(source, Math.Clamp(length, 0, 128));

    private static unsafe ManagedSnippetExecution StartSnippet(string name, int argCount, nint argsPtr, CancellationToken cancellation)
    {
        // A zero ArgsPtr means no arguments whatever ArgCount says, and a negative count becomes
        // 0. Otherwise ArgCount native values are read one after another from ArgsPtr.
        var values = new SnippetArgValue[argsPtr == 0 ? 0 : Math.Max(argCount, 0)];
        try
        {
            for (int i = 0; i < values.Length; i++)
            {
                values[i] = SnippetInterop.ToManaged(((SnippetValueNative*)argsPtr)[i]);
            }
        }
        catch (ArgumentOutOfRangeException e)
        {
            // A value that ToManaged rejects becomes a completed failure carrying its message,
            // instead of an exception reaching the host.
            return ManagedSnippetExecution.Completed(SnippetCallResult.Failure(e.Message));
        }
        return Snippets.Start(name, values, cancellation);
    }

    private unsafe struct SnippetPollArgs
    {
        public int Done;                     // out
        public int Ok;                       // out
        public int HasReturn;                // out
        public SnippetValueNative Return;    // out
        public int ReturnStrLen;             // out
        public fixed byte ReturnStr[512];    // out
        public int ErrorLen;                 // out
        public fixed byte Error[512];        // out
    }

    public static int SnippetStep(IntPtr args, int sizeBytes)
    {
        // Advances the begun snippet by one step; does nothing when none is set.
        _currentExecution?.Step();
        return 0;
    }

    public static int SnippetPoll(IntPtr args, int sizeBytes)
    {
        if (sizeBytes != Marshal.SizeOf<SnippetPollArgs>())
        {
            Logging.Logging.LogError("SnippetPoll invalid size: C++ {Actual} != {Expected} C#", sizeBytes, Marshal.SizeOf<SnippetPollArgs>());
            return 1;
        }

        var memory = new Memory(args, sizeBytes);
        ref var poll = ref memory.ReadRef<SnippetPollArgs>();

        // While the snippet is still running, or none was begun, Done is 0 and every other field
        // is left untouched.
        if (_currentExecution is null || !_currentExecution.IsComplete)
        {
            poll.Done = 0;
            return 0;
        }

        SnippetCallResult result = _currentExecution.Result;
        // The execution and its cancellation source are released once the result is taken, so each
        // result is reported once and the next poll sees Done 0.
        _currentExecution = null;
        _currentCts?.Dispose();
        _currentCts = null;

        poll.Done = 1;
        // A failure writes Ok 0 and the error text, using "snippet failed" when the result carries
        // none. HasReturn is not written in this case.
        if (!result.Ok)
        {
            poll.Ok = 0;
            unsafe
            {
                fixed (byte* dest = poll.Error)
                {
                    poll.ErrorLen = WriteUtf8(dest, 512, result.Error ?? "snippet failed");
                }
            }
            return 0;
        }

        poll.Ok = 1;
        // A string return is copied into ReturnStr, cut to 512 bytes. Any other return is written
        // into Return by WriteNumericReturn.
        if (result.Return is null)
        {
            poll.HasReturn = 0;
        }
        else if (result.Return.Type == SnippetType.WString)
        {
            poll.HasReturn = 1;
            poll.Return.Type = (byte)SnippetType.WString;
            unsafe
            {
                fixed (byte* dest = poll.ReturnStr)
                {
                    poll.ReturnStrLen = WriteUtf8(dest, 512, (string)result.Return.Value!);
                }
            }
        }
        else
        {
            poll.HasReturn = 1;
            SnippetInterop.WriteNumericReturn(ref poll.Return, result.Return);
        }

        return 0;
    }

    public static int SnippetCancel(IntPtr args, int sizeBytes)
    {
        // Only signals the token given at begin. The execution stays current until a poll reports
        // it done.
        _currentCts?.Cancel();
        return 0;
    }
}
