using BraviLor.Api.DI;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.SDK.Events;

namespace BraviLor.SDK.Server.Events;

/// Takes the generated declarations: each declared event gets its contract and
/// coordinator registered once, and each server-side handler class is
/// registered as one of the event's handlers.
internal sealed class ServerNetworkedEventRegistry(IDependencyContainer container) : INetworkedEventRegistry {
    private readonly HashSet<Type> _declared = new();
    private readonly HashSet<Type> _handlers = new();
    private readonly ServerNetworkedEventCoordinatorRegistration _registration = new();

    public void Declare<T>(INetworkedEventContract<T> contract) where T : struct, INetworkedEvent {
        if (_declared.Add(typeof(T))) {
            _registration.Register(container, contract);
        }
    }

    public void AddHandlers<THandlers, T>(RpcSide side)
        where THandlers : class, INetworkedEventHandlers<T>
        where T : struct, INetworkedEvent
    {
        if (side == RpcSide.Client || !_handlers.Add(typeof(THandlers))) {
            return;
        }

        container.RegisterSingleton<INetworkedEventHandlers<T>, THandlers>();
    }
}
