/*
 * Runs the service and RPC-handler registries through one start and two ticks, and checks their
 * whole effect in a single shared log. Registered services tick in ascending order, held ones
 * start without ticking, a switched-off one stops ticking, and a second start finds nothing new.
 */
using BraviLor.Api.DI;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Services;

namespace BraviLor.SDK.Tests;

public class ServiceRegistryTests
{
    private static readonly List<string> Log = new();

    [Fact]
    public void Services_are_created_started_and_ticked_by_their_order_while_switched_on_and_rpc_handlers_only_on_their_side()
    {
        ServiceRegistry.Register<Late>(200, null, null);
        ServiceRegistry.Register<Early>(100, null, null);
        ServiceRegistry.Hold<Held>();
        // ServerToClient is not Client and the host side is left at Server, so RpcHandlersService
        // passes its side check and creates ServerHandlers; ClientHandlers, declared for Client,
        // fails that check and never logs.
        RpcHandlerRegistry.Declare<ServerHandlers>(RpcSide.ServerToClient);
        RpcHandlerRegistry.Declare<ClientHandlers>(RpcSide.Client);
        var container = new Services();
        container.Init();

        Assert.Equal(5, ServiceRegistry.StartAll(container));
        Assert.Equal(0, ServiceRegistry.StartAll(container));
        ServiceRegistry.UpdateAll(new UpdateTime(0.5f));
        // Only Early is switched off, so the second tick logs just Late.
        container.Resolve<Early>().Switch.On = false;
        ServiceRegistry.UpdateAll(new UpdateTime(0.25f));

        Assert.Equal(["Held started", "ServerHandlers created", "Early 0.5", "Late 0.5", "Late 0.25"], Log);
    }

    private sealed class Services : DependencyContainerBase;

    private class Ticked : IUpdatingService
    {
        public ServiceSwitch Switch { get; } = new();

        public void Switched(bool enabled) { }

        public void Update(in UpdateTime time) => Log.Add($"{GetType().Name} {time.DeltaTime}");
    }

    private sealed class Early : Ticked;

    private sealed class Late : Ticked;

    private sealed class Held : IService, IStartedService
    {
        public ServiceSwitch Switch { get; } = new();

        public void Switched(bool enabled) { }

        public void Start() => Log.Add("Held started");
    }

    private class Handlers
    {
        public Handlers() => Log.Add($"{GetType().Name} created");
    }

    private sealed class ServerHandlers : Handlers;

    private sealed class ClientHandlers : Handlers;
}
