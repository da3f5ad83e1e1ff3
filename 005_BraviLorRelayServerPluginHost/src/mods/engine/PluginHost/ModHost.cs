/*
 * Hosts server-side mods inside a native relay process through two calls that must run in order on
 * the same thread, because the container and the pinned delegates live in thread-static fields.
 * InitializeAotManaged builds the container and logging, wraps the AOT pointers into a component
 * registry, registers change components and loads mods. InitializeManaged then wraps the host's
 * function-pointer tables into API facades and registers them. It initializes the mods, starts
 * services and collects seeders. It returns native pointers for the tick, entity create and
 * delete, and seed-scope callbacks.
 */
using System.Runtime.InteropServices;
using System.Runtime.Loader;
using DryIoc;
using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Registry;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Server.Sdk;
using BraviLor.Relay.Server.Sdk.ConflictResolution;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Ecs.Components;
using BraviLor.Relay.Server.Sdk.Ecs.Systems;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;
using BraviLor.SDK.Services;
using Serilog;
using ILogger = Microsoft.Extensions.Logging.ILogger;

namespace BraviLor.Relay.Server.PluginHost;

/// <summary>
/// Container wrapper: Init registers logging, the mod loader, the seeders and the serializer. It
/// also adds an initializer that fills the RPC handlers' properties after each resolve.
/// </summary>
internal class DI : DependencyContainerBase
{
    public override void Init()
    {
        base.Init();
        // Host-provided logger factory; mods take ILoggerFactory / ILogger via constructor injection.
        ILoggerFactory loggerFactory = new Serilog.Extensions.Logging.SerilogLoggerFactory(
            new LoggerConfiguration()
                .MinimumLevel.Information()
                .Enrich.FromLogContext()
                .WriteTo.Console(outputTemplate: "[{Timestamp:HH:mm:ss} {Level:u3}] {Message:lj}{NewLine}{Exception}")
                .WriteTo.File(
                    path: Path.Combine(AppContext.BaseDirectory, "logs", "server-mods-.log"),
                    rollingInterval: RollingInterval.Day,
                    retainedFileCountLimit: 31,
                    fileSizeLimitBytes: 1024L * 1024 * 1024,
                    rollOnFileSizeLimit: false,
                    shared: false,
                    buffered: false,
                    outputTemplate: "{Timestamp:yyyy-MM-dd HH:mm:ss.fff zzz} [{Level:u3}] {Message:lj}{NewLine}{Exception}")
                .CreateLogger());
        // The factory and a logger named "ModHost" are both registered, and the init methods
        // resolve that logger as ILogger.
        Container.RegisterInstance(loggerFactory);
        Container.RegisterInstance(loggerFactory.CreateLogger("ModHost"));
        Container.Register<RpcOffsetProvider>();
        Container.Register<ModLoader>();
        Container.Register<ModSeeders>();
        Container.Register<IRelaySerializerRegistration, DefaultRelaySerializerRegistration>();
        Container.Register<IRelaySerializer, RelaySerializer>();
        // Runs for every object the container resolves, but only ServerRpcHandlersBase instances
        // get Rpc, Serializer and RpcEntities set. RpcApi and RpcEntities are registered only in
        // BuildAndRegisterHostApis, so handlers should be resolved after that point.
        Container.RegisterInitializer<object>((obj, s) =>
        {
            if (obj is ServerRpcHandlersBase handler)
            {
                handler.Rpc = s.Resolve<RpcApi>();
                handler.Serializer = s.Resolve<IRelaySerializer>();
                handler.RpcEntities = s.Resolve<RpcEntities>();
            }
        });
    }

    /// <summary>
    /// The condition limits registration to ModSystemBase and TSystem itself.
    /// RegisterSystemTickCallbacks then finds the system through ResolveAll&lt;ModSystemBase&gt;,
    /// and no other interfaces or base types are registered for it.
    /// </summary>
    public void RegisterSystem<TSystem>() where TSystem : ModSystemBase =>
        Container.RegisterMany<TSystem>(serviceTypeCondition: t => t == typeof(ModSystemBase) || t == typeof(TSystem));
}

public static unsafe class ModHost
{
    /// <summary>
    /// Thread-static, so only the thread that ran InitializeAotManaged sees the container;
    /// InitializeManaged on another thread would hit a null here.
    /// </summary>
    [ThreadStatic] private static DI? _services;
    /// <summary>
    /// Holds the delegates behind the returned native pointers so those pointers stay valid.
    /// Whichever Register* method runs first creates it.
    /// </summary>
    [ThreadStatic] private static PinnedDelegateStore? _delegateStore;

    internal static DI? Services => _services;
    
    // Wrapper for AOT
    [UnmanagedCallersOnly]
    public static void InitializeAotUnmanaged(AotInitParams initParams) => InitializeAotManaged(initParams);

    private static ILogger Logger => Services!.Resolve<ILogger>();

    /// <summary>
    /// First phase. The component registry and change-component registration are built and
    /// registered before LoadFrom so that mods being loaded can resolve them.
    /// </summary>
    public static void InitializeAotManaged(AotInitParams initParams)
    {
        _services = new DI();
        _services.Init();
        var logger = _services.Resolve<ILogger>();
        logger.LogInformation("Mod host pre-initializing");
        
        var modComponentManager = new ModComponentManager();
        var serverSideSettings = ServerSideSettings.ServerSide(); // Only Server mods for now. 
        var componentRegistry = new ModComponentRegistry(initParams.AotPointers, modComponentManager, logger);
        var modChangeComponentRegistration = new ModChangeComponentRegistration(serverSideSettings);
        modChangeComponentRegistration.Register(componentRegistry);
        
        _services.RegisterSingleton(modComponentManager);
        _services.RegisterSingleton(serverSideSettings);
        _services.RegisterSingleton(componentRegistry);
        
        // An empty ModDirectory span becomes null instead of an empty string.
        var modDir = initParams.ModDirectory.Length > 0 ? initParams.ModDirectory.ToString() : null;
        _services.Resolve<ModLoader>().LoadFrom(modDir, _services);
        logger.LogInformation("Mod host pre-initialized");
    }
    
    // Wrapper for AOT
    [UnmanagedCallersOnly]
    public static ModPointers InitializeUnmanaged(HostInitParams initParams) => InitializeManaged(initParams);

    /// <summary>
    /// Second phase; Services! assumes the first phase already ran on this thread. Order matters:
    /// host APIs must be registered before IChangeTrackingStore is resolved, mods are initialized
    /// before services start, and seeders are collected after hosted services start.
    /// </summary>
    public static ModPointers InitializeManaged(HostInitParams initParams)
    {
        var logger = Services!.Resolve<ILogger>();
        logger.LogInformation("Mod host initializing.");

        BuildAndRegisterHostApis(initParams, logger);
        Services.Resolve<ModComponentManager>().ChangeTracking = Services.Resolve<IChangeTrackingStore>();
        Services.Resolve<ModComponentManager>().InternedStringIndex = new RelayInternedStringIndex(initParams.InternedStringsPointers);
        Services.Resolve<ModLoader>().InitializeMods(Services);
        var startedCount = ServiceRegistry.StartAll(Services);
        logger.LogInformation("Started {Count} service(s)", startedCount);
        Services.StartHostedServices();
        var seeders = Services.Resolve<ModSeeders>();
        seeders.Collect(Services);
        logger.LogInformation("Mod host initialized");

        // A zero pointer in any field means that callback is not provided.
        return new ModPointers
        {
            TickSystems = RegisterSystemTickCallbacks(),
            PostCreateEntityInit = RegisterPostCreateEntityInitCallback(logger),
            EntityDeleted = RegisterPreDeleteEntityCallback(),
            Seeders = seeders.Descriptors(),
            SeederCount = seeders.Count,
            SeedScope = RegisterSeedScopeCallback(seeders)
        };
    }

    private static nint RegisterSeedScopeCallback(ModSeeders seeders)
    {
        // With no seeders there is no seed-scope callback; Seeders and SeederCount still describe
        // the empty set.
        if (seeders.Count == 0) return nint.Zero;
        _delegateStore ??= new PinnedDelegateStore();
        return _delegateStore.PinDelegate<SeedScopeDelegate>(seeders.Seed);
    }

    private static nint RegisterPreDeleteEntityCallback()
    {
        _delegateStore ??= new PinnedDelegateStore();
        // A typed local gives PinDelegate a concrete delegate type to infer.
        EntityDeletedDelegate cb = ExtensionNativeDelete.Run;
        return _delegateStore.PinDelegate(cb);
    }

    private static void BuildAndRegisterHostApis(HostInitParams initParams, ILogger logger)
    {
        // The graph: wrapped pointer groups, derived helpers, then the facades that need them.
        var networkTime = new NetworkTime(initParams.NetworkTimePointers);
        // Shared by EcsApi and ServerEntityApi so both map component names to ids the same way.
        var modComponentIds = new ModComponentIds(initParams.EcsApiPointers.GetComponentIdByName);
        var ecs = new EcsApi(initParams.EcsApiPointers, modComponentIds);
        var changes = new ChangeTrackingStore(ecs);
        var rpc = new RpcApi(initParams.RpcApiPointers, networkTime, changes);
        // Uses message codes gathered when mods were loaded in the first phase, so LoadFrom must
        // have run before this.
        foreach (var (msgCode, name) in Services!.Resolve<ModLoader>().MessageNames)
        {
            rpc.NameMessageCode(msgCode, name);
        }
        var players = new PlayerApi(initParams.PlayerApiPointers);

        // Registered ahead of the archetype types, which the container constructs itself.
        Services!.RegisterSingleton(initParams.ArchetypePointers);
        Services.RegisterSingleton<IArchetypeRegistration, ModChangeComponentArchetypeRegistration>();
        Services.RegisterSingleton<IArchetypeRegistry, ModArchetypeRegistry>();

        Services.RegisterSingleton<INetworkTime>(networkTime);
        Services.RegisterSingleton<IChangeTrackingStore>(changes);
        Services.RegisterSingleton<ModComponentIds>(modComponentIds);
        Services.RegisterSingleton<EcsApi>(ecs);
        Services.RegisterSingleton(rpc);
        Services.RegisterSingleton(players);
        // One PlayerApi instance serves both the concrete type and IPlayers.
        Services.RegisterSingleton<IPlayers>(players);

        var entities = new ServerEntityApi(initParams.EcsApiPointers, initParams.ArchetypePointers, modComponentIds);
        // The same entity API instance is exposed as IEntityApi and IChunkSource too.
        Services.RegisterSingleton(entities);
        Services.RegisterSingleton<IEntityApi>(entities);
        Services.RegisterSingleton<IChunkSource>(entities);
        Services.RegisterSingleton<IEntities, ServerEntities>();
        Services.RegisterSingleton(new RpcEntities(entities, logger));

        // Optional host-side observation callback; without it no IServerEvents is registered.
        if (initParams.ServerEventsPointers.Subscribe != nint.Zero)
        {
            var serverEvents = new ServerEvents(
                initParams.ServerEventsPointers, entities, networkTime, changes, logger);
            Services.RegisterSingleton(serverEvents);
            Services.RegisterSingleton<IServerEvents>(serverEvents);
        }
    }
    
    private static nint RegisterPostCreateEntityInitCallback(ILogger logger)
    {
        _delegateStore ??= new PinnedDelegateStore();
        // If Services is null or the registry is another implementation, the pattern fails and no
        // post-create callback is returned.
        if (Services?.Resolve<IArchetypeRegistry>() is not ModArchetypeRegistry archs)
        {
           logger.LogWarning("Archetype registry is not the mod implementation, mod components will not be natively initialised");
           return nint.Zero;
        }
        
        var components = new EcsComponentsById(Services.Resolve<EcsApi>());
        // The component lookup is built once here and captured by every later post-create call.
        archs.ExtensionInit = (entity, local) => ExtensionNativeInit.Run(entity, components, local);
        PostCreateEntityInitDelegate cb = archs.RunPostCreateInit;
        return _delegateStore.PinDelegate(cb);
    }

    private static nint RegisterSystemTickCallbacks()
    {
        _delegateStore ??= new PinnedDelegateStore();
        
        var netTime = Services!.Resolve<INetworkTime>();
        var changeStore = Services.Resolve<IChangeTrackingStore>();
        // Each system gets its own delegate. Each one enters a server-authoring write context
        // stamped with the network time read just before that system's Update, and leaves it
        // afterwards.
        var systemCallbacks = Services!.ResolveAll<ModSystemBase>()
            .Select(modSystem =>
            {
                return new TickSystemsDelegate((deltaTime, time) =>
                {
                    using var _ = ComponentWriteContext.EnterServerAuthoring(netTime.GetCurrentTime(), changeStore);
                    modSystem.Update(deltaTime, time);
                });
            })
            .ToList();
        // The mods' updating services tick after the systems.
        systemCallbacks.Add((deltaTime, time) =>
        {
            using var _ = ComponentWriteContext.EnterServerAuthoring(netTime.GetCurrentTime(), changeStore);
            ServiceRegistry.UpdateAll(new UpdateTime(deltaTime));
        });

        if (systemCallbacks.Count == 0) return nint.Zero;

        // Combine into one delegate
        TickSystemsDelegate combined = systemCallbacks.Aggregate(
            (acc, x) => acc + x
        );

        // Only the combined delegate is pinned, and it keeps every per-system closure alive.
        return _delegateStore.PinDelegate(combined);
    }
}
