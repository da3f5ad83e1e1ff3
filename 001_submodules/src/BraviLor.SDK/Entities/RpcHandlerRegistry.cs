using BraviLor.Api.DI;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.SDK.Services;

namespace BraviLor.SDK.Entities;

/// <summary>
/// The RPC handler classes mods' module initializers declare. Each is held as a service, so once the host starts the
/// services it is created through the container, which hands it the RPC api, and it subscribes its handlers.
/// </summary>
public static class RpcHandlerRegistry
{
    public static void Declare<T>(RpcSide side) where T : class => ServiceRegistry.Hold<RpcHandlersService<T>>();

    private sealed class RpcHandlersService<T> : IService where T : class
    {
        private readonly ServiceSwitch _switch = new();

        public RpcHandlersService(IDependencyContainer container)
        {
            container.RegisterSingleton<T>();
            Handlers = container.Resolve<T>();
        }

        public T Handlers { get; }

        public ServiceSwitch Switch => _switch;

        public void Switched(bool enabled)
        {
        }
    }
}
