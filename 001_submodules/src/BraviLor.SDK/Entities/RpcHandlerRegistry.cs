using BraviLor.Api.DI;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.SDK.Services;

namespace BraviLor.SDK.Entities;

/// <summary>
/// The RPC handler classes mods' module initializers declare. Each is held as a service, so once the host starts the
/// services it is created through the container, which hands it the RPC api, and it subscribes its handlers; a class
/// declared for the other side than the host's is not created.
/// </summary>
public static class RpcHandlerRegistry
{
    /// <summary>The side the host runs; the client SDK sets <see cref="RpcSide.Client"/>.</summary>
    internal static RpcSide HostSide { get; set; } = RpcSide.Server;

    public static void Declare<T>(RpcSide side) where T : class
    {
        RpcHandlersService<T>.Side = side;
        ServiceRegistry.Hold<RpcHandlersService<T>>();
    }

    private sealed class RpcHandlersService<T> : IService where T : class
    {
        internal static RpcSide Side;

        private readonly ServiceSwitch _switch = new();

        public RpcHandlersService(IDependencyContainer container)
        {
            if ((Side == RpcSide.Client) != (HostSide == RpcSide.Client))
                return;
            container.RegisterSingleton<T>();
            Handlers = container.Resolve<T>();
        }

        public T? Handlers { get; }

        public ServiceSwitch Switch => _switch;

        public void Switched(bool enabled)
        {
        }
    }
}
