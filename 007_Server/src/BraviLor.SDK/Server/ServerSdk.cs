using System.Reflection;
using BraviLor.Api.DI;
using BraviLor.Relay.Server.Sdk.Ecs.Components;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Server.Events;

namespace BraviLor.SDK.Server;

/// The server SDK's part in the plugin host's start: the mods' server-only
/// components go to the native server, and the networked events get their
/// server coordinators from the loaded assemblies' generated declarations.
public static class ServerSdk {
    private const string EventDeclarations = "BraviLor.SDK.Generated.NetworkedEventDeclarations";
    private const string HandlerDeclarations = "BraviLor.SDK.Generated.NetworkedEventHandlerDeclarations";

    private static readonly MethodInfo RegisterLocal =
        typeof(IComponentRegistry).GetMethod(nameof(IComponentRegistry.RegisterLocalComponent))!;

    /// Registers the server-only components (those not replicated) of every
    /// archetype and mixin declared so far.
    public static void RegisterComponents(IComponentRegistry registry) {
        foreach (var component in ArchetypeRegistry.KnownComponents()) {
            if (typeof(IComponent).IsAssignableFrom(component)
                && !typeof(BraviLor.Api.Mapping.Tags.IReadyComponent).IsAssignableFrom(component)) {
                RegisterLocal.MakeGenericMethod(component).Invoke(registry, null);
            }
        }
    }

    /// Registers the networked event services over the host apis already in
    /// the container, then every declared event and server-side handler.
    public static void Use(IDependencyContainer services) {
        var api = services.Resolve<ServerEntityApi>();
        var scopes = new ServerNetworkedEventScopes(api);
        services.RegisterSingleton(scopes);
        services.RegisterSingleton(new ServerNetworkedEventPolicy(scopes));
        services.RegisterSingleton(new ServerNetworkedEventSender(
            services.Resolve<RpcApi>(), services.Resolve<IEntities>(), services.Resolve<IPlayers>()));
        services.RegisterSingleton<INetworkedEventEntityReader>(new NetworkedEventEntityReader(services.Resolve<RpcEntities>()));
        services.RegisterSingleton<INetworkedEvents>(new ServerNetworkedEvents(services, api));

        var registry = new ServerNetworkedEventRegistry(services);
        DeclareAll(registry, EventDeclarations);
        DeclareAll(registry, HandlerDeclarations);
    }

    private static void DeclareAll(INetworkedEventRegistry registry, string declarations) {
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies()) {
            var declareAll = assembly.GetType(declarations, throwOnError: false)
                ?.GetMethod("DeclareAll", BindingFlags.Public | BindingFlags.Static, [typeof(INetworkedEventRegistry)]);
            declareAll?.Invoke(null, [registry]);
        }
    }
}
