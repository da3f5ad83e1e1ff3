using System;
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;

namespace BraviLor.SDK.Server.Events;

/// Server-side networked events: the single authority over one event's
/// lifecycle.
///
/// \Raise raises the event as the server, and \RaiseAs as the given origin.
/// Either must run on the world thread. It hands the event to its coordinator,
/// which runs the handlers and then commits. An accepted event is sent to every
/// interested client. A refused one is answered back to the client that raised
/// it alone, and carries its cancellation reply.
///
/// A client's request is checked against the event's \Policy. That check looks
/// at the event's own subject, area or cell and at the metadata's owner, so
/// nobody grants a client anything. Raising from the server as a player skips
/// the check.
internal sealed class ServerNetworkedEvents(
    IDependencyContainer container,
    IEntityApi entityApi
) : INetworkedEvents {
    public INetworkedEventRaise Raise<T>(T networkEvent) where T : struct, INetworkedEvent {
        RaiseAs(PlayerId.Server, networkEvent);
        return ServerRaise.Instance;
    }

    public void RaiseAs<T>(PlayerId origin, T networkEvent) where T : struct, INetworkedEvent {
        if (!IsOnWorldThread()) {
            throw new EventRaisedOffEcsThreadException(typeof(T));
        }

        container.Resolve<ServerNetworkedEventCoordinator<T>>().Raise(networkEvent, origin);
    }

    private bool IsOnWorldThread() {
        if (entityApi is not ServerEntityApi api) {
            throw new InvalidOperationException(
                entityApi.GetType().Name + " cannot tell which thread the world runs on.");
        }

        return api.IsOnWorldThread;
    }

    private sealed class ServerRaise : INetworkedEventRaise
    {
        public static ServerRaise Instance { get; } = new();

        public INetworkedEventRaise Predicting(Action prediction) {
            throw new InvalidOperationException("Only a client predicts a networked event.");
        }

        public INetworkedEventRaise Rollback(Action rollback) => Predicting(rollback);
    }
}
