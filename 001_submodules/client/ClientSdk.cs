using System.Reflection;
using System.Runtime.Loader;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.Api.Multiplayer.ECS.Systems;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Client.Entities;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using DryIoc;
using Microsoft.Extensions.Logging;

namespace BraviLor.SDK.Client;

/// <summary>
/// The SDK's part in the client mod's start, as the plugin host's is on the server: its services in the container,
/// the mods' networked event declarations, and the client's table of the archetypes the relay replicates.
/// </summary>
public static class ClientSdk
{
    private const string EventDeclarations = "BraviLor.SDK.Generated.NetworkedEventDeclarations";
    private const string HandlerDeclarations = "BraviLor.SDK.Generated.NetworkedEventHandlerDeclarations";

    /// <summary>Registers the SDK's client services: loggers, offset providers, entities and the networked event seams.</summary>
    public static void RegisterBraviLorSdk(this DependencyContainerBase services)
    {
        RpcHandlerRegistry.HostSide = RpcSide.Client;
        var container = services.Container;
        container.Register(typeof(ILogger<>), typeof(Logger<>));
        container.Register<RpcOffsetProvider>(serviceKey: OffsetProviderKey.Server);
        container.Register<RpcOffsetProvider>(serviceKey: OffsetProviderKey.Client);
        container.Register<ClientShapes>();
        container.RegisterDelegate<IArchetypeShapes>(r => r.Resolve<ClientShapes>());
        container.Register<ClientEntityApi>();
        container.Register<IEntities, ClientEntities>();
        container.RegisterDelegate(r => r.Resolve<ReceiveSystem>().Scheduler);
        container.Register<PredictedRaiseRegistry>();
        container.RegisterDelegate(r => new RpcEntities(r.Resolve<ClientEntityApi>(), r.Resolve<ILogger>()));
        container.Register<INetworkedEventEntityReader, NetworkedEventEntityReader>();
        container.Register<INetworkedEvents, ClientNetworkedEvents>();
    }

    /// <summary>Registers the networked events the loaded assemblies declare, each with its client coordinator and handlers.</summary>
    public static void RegisterModDeclarations(this DependencyContainerBase services)
    {
        var registry = new ClientNetworkedEventRegistry(services);
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            DeclareAll(assembly, EventDeclarations, registry);
            DeclareAll(assembly, HandlerDeclarations, registry);
        }
    }

    /// <summary>Maps each declared archetype to the id the relay names it by, with its own components. The archetypes are
    /// declared by the generated registrations of the assemblies the client mod runs with, applied first.</summary>
    public static void ApplyShapeMappings(this DependencyContainerBase services)
    {
        var logger = services.Resolve<ILogger>();
        var context = AssemblyLoadContext.GetLoadContext(services.GetType().Assembly) ?? AssemblyLoadContext.Default;
        foreach (var reference in services.GetType().Assembly.GetReferencedAssemblies())
            context.LoadFromAssemblyName(reference);
        GeneratedShapes.ApplyAll(context.Assemblies.ToList(),
            assembly => logger.LogInformation("Registered shapes from {Assembly}", assembly.GetName().Name),
            (assembly, ex) => logger.LogError(ex, "Failed to register shapes from {Assembly}", assembly.GetName().Name));
        var shapes = services.Resolve<ClientShapes>();
        foreach (var archetype in ArchetypeRegistry.Archetypes())
            shapes.Map(archetype, ((IArchetypeQueryable)Activator.CreateInstance(archetype)!).Components.Types);
    }

    /// <summary>Adds the mixins other assemblies put on each mapped archetype.</summary>
    public static void ApplyArchetypeExtensions(this DependencyContainerBase services)
    {
        var shapes = services.Resolve<ClientShapes>();
        foreach (var archetype in shapes.Archetypes.ToList())
            shapes.Add(archetype, ArchetypeRegistry.ExtensionsOf(archetype).SelectMany(set => set.Types));
    }

    /// <summary>Adds each mapped archetype's tags.</summary>
    public static void ApplyArchetypeTags(this DependencyContainerBase services)
    {
        var shapes = services.Resolve<ClientShapes>();
        foreach (var archetype in shapes.Archetypes.ToList())
            shapes.Add(archetype, ArchetypeRegistry.TagsOf(archetype));
    }

    private static void DeclareAll(Assembly assembly, string declarations, INetworkedEventRegistry registry) =>
        assembly.GetType(declarations, throwOnError: false)
            ?.GetMethod("DeclareAll", BindingFlags.Public | BindingFlags.Static, [typeof(INetworkedEventRegistry)])
            ?.Invoke(null, [registry]);

    /// <summary>Each declared event gets its contract and client coordinator once; client-side handler classes join it.</summary>
    private sealed class ClientNetworkedEventRegistry(IDependencyContainer container) : INetworkedEventRegistry
    {
        private readonly HashSet<Type> _declared = new();
        private readonly HashSet<Type> _handlers = new();

        public void Declare<T>(INetworkedEventContract<T> contract) where T : struct, INetworkedEvent
        {
            if (!_declared.Add(typeof(T)))
                return;
            container.RegisterSingleton(contract);
            container.RegisterSingleton<ClientNetworkedEventCoordinator<T>>();
        }

        public void AddHandlers<THandlers, T>(RpcSide side)
            where THandlers : class, INetworkedEventHandlers<T>
            where T : struct, INetworkedEvent
        {
            if (side == RpcSide.Server || !_handlers.Add(typeof(THandlers)))
                return;
            container.RegisterSingleton<INetworkedEventHandlers<T>, THandlers>();
        }
    }
}
