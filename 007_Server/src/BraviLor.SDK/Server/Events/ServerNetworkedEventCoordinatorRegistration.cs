/*
 * Registers the contract instance and the coordinator as singletons, so ServerNetworkedEvents can
 * resolve the coordinator for T by its concrete type.
 */
using BraviLor.Api.DI;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;

namespace BraviLor.SDK.Server.Events;

/// Registers the contract, and the coordinator under its concrete type.
internal sealed class ServerNetworkedEventCoordinatorRegistration : INetworkedEventCoordinatorRegistration {
    public void Register<T>(IDependencyContainer container, INetworkedEventContract<T> contract) where T : struct, INetworkedEvent {
        container.RegisterSingleton(contract);
        container.RegisterSingleton<ServerNetworkedEventCoordinator<T>>();
    }
}
