using BraviLor.Api.Idents;
using BraviLor.Relay.Client;
using BraviLor.SDK.Events;
using LiteNetLib.Utils;

namespace BraviLor.SDK.Client;

/// <summary>
/// Raises networked events from the client: the event goes to the server under its code, and its prediction runs now.
/// A rollback waits with the raise until the server answers; a refusal rolls the oldest back (the event's coordinator
/// sees the refusal).
/// </summary>
internal sealed class ClientNetworkedEvents(HotSwappableRelayClient relay, PredictedRaiseRegistry predictedRaises) : INetworkedEvents
{
    public INetworkedEventRaise Raise<T>(T networkEvent) where T : struct, INetworkedEvent
    {
        var writer = new NetDataWriter();
        networkEvent.Serialize(writer);
        relay.SendToServer((ushort)networkEvent.Code, writer);
        return new Raised(predictedRaises, networkEvent.Code);
    }

    /// <summary>A client raises only as its own player: the relay stamps the sender.</summary>
    public void RaiseAs<T>(PlayerId origin, T networkEvent) where T : struct, INetworkedEvent =>
        throw new InvalidOperationException("A client raises networked events as its own player only; the server raises as another.");

    private sealed class Raised(PredictedRaiseRegistry predictedRaises, Api.Multiplayer.Protocol.Enums.RelayMessageCode code) : INetworkedEventRaise
    {
        private bool _registered;

        public INetworkedEventRaise Predicting(Action prediction)
        {
            prediction();
            return this;
        }

        public INetworkedEventRaise Rollback(Action rollback)
        {
            if (!_registered)
            {
                predictedRaises.Raised(code, rollback);
                _registered = true;
            }
            return this;
        }
    }
}
