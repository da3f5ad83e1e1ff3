/*
 * Handles one networked event type on the server. On scope start it subscribes to relay messages
 * carrying the contract's code, and Dispose removes that subscription. Relay messages are read
 * through the contract and dispatched with the policy check, while Raise dispatches server-side
 * calls without it. Dispatch runs the Validate and Filter handlers and refuses the event if it
 * ends up cancelled. Otherwise it runs Apply and Observe and sends the event to the audience its
 * scope resolves to. A refusal sends the event, canceller and reason back to the origin, then runs
 * the Rejected handlers.
 */
using System;
using System.Collections.Generic;
using LiteNetLib.Utils;
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;

namespace BraviLor.SDK.Server.Events;

/// The authoritative lifecycle of one networked event. The handlers run first.
/// The commit then either sends the event on or refuses it.
internal sealed class ServerNetworkedEventCoordinator<T>(
    INetworkedEventContract<T> contract,
    IEnumerable<INetworkedEventHandlers<T>> handlers,
    RpcApi relay,
    INetworkedEventEntityReader entities,
    ServerNetworkedEventPolicy policy,
    ServerNetworkedEventScopes scopes,
    ServerNetworkedEventSender sender
) : NetworkedEventCoordinatorBase<T>(handlers), IHostedService, IDisposable
    where T : struct, INetworkedEvent
{
    /// The canceller a refused authorisation carries.
    private const string PolicyCancellerName = "policy";

    private Action<ServerEventHeader, NetDataReader>? _onMessageReceived;

    public void OnScopeStart() {
        // Keeping the delegate lets Dispose know whether a subscription was made and hand the same
        // handler back.
        _onMessageReceived = OnMessageReceived;
        relay.AddServerRpcMessageHandler(contract.Code, _onMessageReceived);
    }

    public void Dispose() {
        var subscribed = _onMessageReceived;
        if (subscribed is not null) {
            relay.RemoveServerRpcMessageHandler(contract.Code, subscribed);
        }

        // Clearing the field turns a second Dispose into a no-op.
        _onMessageReceived = null;
    }

    public void Raise(T networkEvent, PlayerId origin) => Dispatch(networkEvent, origin, false);

    /// A client's event arriving over the relay. It is checked against the
    /// event's \Policy before it runs.
    private void OnMessageReceived(ServerEventHeader header, NetDataReader reader) {
        // A payload the contract cannot read is dropped with no refusal and no handlers run.
        if (!contract.TryRead(entities, reader, out var networkEvent)) {
            return;
        }

        Dispatch(networkEvent, header.Sender, true);
    }

    /// The authorisation, when asked for, then the handlers and the
    /// authoritative commit.
    internal void Dispatch(T networkEvent, PlayerId origin, bool checkPolicy) {
        if (checkPolicy) {
            var subject = contract.Subject(networkEvent);
            // Area and cell stay null when the event does not carry them. The policy throws only
            // if its rule needs the missing member.
            AreaId? area = contract.TryArea(networkEvent, out var claimedArea) ? claimedArea : null;
            FullCellId? cell = contract.TryCell(networkEvent, out var claimedCell) ? claimedCell : null;
            if (!policy.Allows(contract.Policy, subject, area, cell, origin)) {
                var refused = new EventContext(
                    origin,
                    false,
                    EventCancellation.Cancelled(PolicyCancellerName, null));
                // A policy refusal carries the "policy" canceller and no reason, and skips every
                // stage except Rejected.
                Refuse(ref networkEvent, refused);
                return;
            }
        }

        var context = new EventContext(origin, false, new EventCancellation());
        // Cancellation is checked only after both Validate and Filter have run, so Filter handlers
        // still run when Validate cancels.
        RunStage(Stage.Validate, ref networkEvent, context);
        RunStage(Stage.Filter, ref networkEvent, context);
        if (context.IsCancelled) {
            Refuse(ref networkEvent, context);
            return;
        }

        RunStage(Stage.Apply, ref networkEvent, context);
        RunStage(Stage.Observe, ref networkEvent, context);
        // A Server-scoped event resolves no audience, so it is applied and observed but sent to
        // nobody.
        if (TryResolveAudience(networkEvent, out var audience)) {
            sender.SendAccepted(contract.Code, audience, origin, Serialize(networkEvent));
        }
    }

    /// A refusal is written back to the client that raised it alone.
    private void Refuse(ref T networkEvent, EventContext context) {
        // Refusal payload layout: the event's bytes, then the canceller name, then whatever the
        // contract writes for the reason.
        var payload = Serialize(networkEvent);
        payload.Put(context.CancelledBy);
        contract.WriteReason(payload, context.CancellationReason);
        sender.SendRefusal(contract.Code, context.Origin, payload);
        // Rejected handlers run only after the refusal has been sent.
        RunStage(Stage.Rejected, ref networkEvent, context);
    }

    private bool TryResolveAudience(in T networkEvent, out EventAudience audience) {
        audience = default;
        switch (contract.Scope) {
            case EventScope.Server:
                return false;
            case EventScope.Global:
                audience = EventAudience.Global;
                return true;
            case EventScope.Single:
                audience = EventAudience.Single(contract.Target(networkEvent));
                return true;
            case EventScope.Area:
                // An area the event names itself wins. Otherwise the subject's indexed area is
                // used, and with neither the event is not sent.
                if (!contract.TryArea(networkEvent, out var area)
                    && (contract.Subject(networkEvent) is not { } subject
                        || !scopes.TryFindAreaOf(subject, out area))) {
                    return false;
                }

                audience = EventAudience.InArea(area);
                return true;
            case EventScope.Cell:
                if (!contract.TryCell(networkEvent, out var cell)
                    && (contract.Subject(networkEvent) is not { } owner
                        || !scopes.TryFindCellOf(owner, out cell))) {
                    return false;
                }

                audience = EventAudience.InCell(cell);
                return true;
            default:
                // An unknown scope throws after Apply and Observe have already run.
                throw new ArgumentOutOfRangeException(
                    nameof(networkEvent),
                    contract.Scope,
                    "Unhandled networked event scope.");
        }
    }

    private static NetDataWriter Serialize(in T networkEvent) {
        // A fresh writer on each call lets Refuse append to it without affecting anything else.
        var writer = new NetDataWriter();
        networkEvent.Serialize(writer);
        return writer;
    }
}
