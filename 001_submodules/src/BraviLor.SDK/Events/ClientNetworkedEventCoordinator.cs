/*
 * Receives networked events of one type from the server on the client and runs them through the
 * mod handlers. OnScopeStart registers a message handler with the RPC client under the contract's
 * code, and Dispose removes that same delegate. Each message is handed to the scheduler and
 * decoded later: first the header, then the event payload. Accepted events run Apply and then
 * Observe. Refused events roll back the client's predicted raises and then run Rejected, with a
 * cancellation read from the message.
 */
using System.Collections.Generic;
using BraviLor.Api;
using BraviLor.Api.Attributes;
using BraviLor.Api.DI;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.ECS.Managers;
using BraviLor.SDK.Archetypes;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;

namespace BraviLor.SDK.Events;

internal sealed class ClientNetworkedEventCoordinator<T> :
    NetworkedEventCoordinatorBase<T>,
    IHostedService,
    IDisposable
    where T : struct, INetworkedEvent
{
    private readonly INetworkedEventContract<T> _contract;
    private readonly IRpcClient _relay;
    private readonly INetworkedEventEntityReader _entities;
    private readonly PredictedRaiseRegistry _predictedRaises;
    private readonly PendingActionScheduler<CommandBufferSynced> _ecsScheduler;

    /// <summary>
    /// Holds the exact delegate instance that was registered, so Dispose can remove it. It is null
    /// before OnScopeStart and after Dispose.
    /// </summary>
    private Action<ServerEventHeader, NetDataReader>? _onMessageReceived;

    public ClientNetworkedEventCoordinator(
        INetworkedEventContract<T> contract,
        IEnumerable<INetworkedEventHandlers<T>> handlers,
        IRpcClient relay,
        INetworkedEventEntityReader entities,
        PredictedRaiseRegistry predictedRaises,
        PendingActionScheduler<CommandBufferSynced> ecsScheduler) : base(handlers)
    {
        _contract = contract;
        _relay = relay;
        _entities = entities;
        _predictedRaises = predictedRaises;
        _ecsScheduler = ecsScheduler;
    }

    public void OnScopeStart()
    {
        _onMessageReceived = OnMessageReceived;
        _relay.AddServerRpcMessageHandler(_contract.Code, _onMessageReceived);
    }

    public void Dispose()
    {
        // If Dispose is called before OnScopeStart, nothing was registered, so removal is skipped.
        if (_onMessageReceived != null)
            _relay.RemoveServerRpcMessageHandler(_contract.Code, _onMessageReceived);

        _onMessageReceived = null;
    }

    private void OnMessageReceived(ServerEventHeader header, NetDataReader reader)
    {
        // The lambda is static and gets the coordinator as an argument rather than capturing it.
        // The reader goes through MakeSafe before the deferred Receive gets it.
        _ecsScheduler
            .Schedule(static (_, self, r) => self.Receive(r), this, _ecsScheduler.MakeSafe(reader));
    }

    private void Receive(NetDataReader reader)
    {
        // A message whose header or payload cannot be read is dropped without running any stage.
        if (!NetworkedEventHeader.TryRead(reader, out var header) || !_contract.TryRead(_entities, reader, out var networkEvent))
            return;

        if (header.Refused)
        {
            OnRefusalReceived(ref networkEvent, reader, header.Origin);
            return;
        }

        // Each accepted event gets a fresh, uncancelled EventCancellation. Validate and Filter
        // never run here, so Apply and Observe always run.
        var context = new EventContext(header.Origin, isRaisingClient: header.Origin == _relay.PlayerId, new EventCancellation());
        RunStage(Stage.Apply, ref networkEvent, context);
        RunStage(Stage.Observe, ref networkEvent, context);
    }

    private void OnRefusalReceived(ref T networkEvent, NetDataReader reader, PlayerId origin)
    {
        // Predicted raises for this event code are rolled back before the Rejected handlers see
        // the event.
        _predictedRaises.RollBackRefused(_contract.Code);

        // After the payload, the refusal carries the name of the canceller and then a
        // contract-specific reason. Reads must stay in this order.
        var cancellation = EventCancellation.Cancelled(reader.GetString(), _contract.ReadReason(reader));
        RunStage(Stage.Rejected, ref networkEvent, new EventContext(origin, isRaisingClient: origin == _relay.PlayerId, cancellation));
    }
}
