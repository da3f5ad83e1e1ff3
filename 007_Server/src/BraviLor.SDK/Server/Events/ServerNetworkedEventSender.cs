/*
 * Wraps a payload into a relay message made of the message code, a header flagged as refused or
 * not together with the origin, and then the payload bytes. Every message goes out reliably
 * ordered through one SendToOne per recipient. Accepted events go to the players resolved from the
 * audience. Refusals go only to the origin, and nothing is sent for the server.
 */
using System;
using System.Collections.Generic;
using LiteNetLib;
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Server.Sdk.Players;
using BraviLor.Relay.Server.Sdk.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;

namespace BraviLor.SDK.Server.Events;

/// How the server writes a networked event back out. An accepted event goes to
/// its audience, and a refusal goes to the client that raised it alone.
internal sealed class ServerNetworkedEventSender(
    RpcApi relay,
    IEntities entities,
    IPlayers players
) {
    public void SendAccepted(RelayMessageCode code, EventAudience audience, PlayerId origin, NetDataWriter payload) {
        var message = Message(code, new NetworkedEventHeader(false, origin), payload);
        // One message buffer is reused for every recipient. The origin is not excluded, so it also
        // receives its own accepted event when it belongs to the audience.
        foreach (var recipient in PlayersIn(audience)) {
            relay.SendToOne(recipient, message, DeliveryMethod.ReliableOrdered);
        }
    }

    public void SendRefusal(RelayMessageCode code, PlayerId origin, NetDataWriter payload) {
        // A server-raised event has no client to answer.
        if (origin == PlayerId.Server) {
            return;
        }

        relay.SendToOne(origin, Message(code, new NetworkedEventHeader(true, origin), payload), DeliveryMethod.ReliableOrdered);
    }

    private static NetDataWriter Message(
        RelayMessageCode code,
        NetworkedEventHeader header,
        NetDataWriter payload)
    {
        var message = new NetDataWriter();
        message.PutMessageCode(code);
        header.Write(message);
        // Only the written length is copied, because the payload's backing buffer may be longer
        // than the data in it.
        message.Put(payload.Data, 0, payload.Length);
        return message;
    }

    private List<PlayerId> PlayersIn(EventAudience audience) {
        switch (audience.Kind) {
            case EventScope.Single:
                // A Single audience becomes a one-element list holding its target.
                return [audience.Player];
            case EventScope.Global:
                var everyone = new List<PlayerId>();
                // A Global audience is every Player entity currently in the ECS.
                foreach (var player in entities.Query<Player>()) {
                    everyone.Add(player.PlayerId);
                }

                return everyone;
            case EventScope.Area:
                return players.InArea(audience.Area);
            case EventScope.Cell:
                return players.InCell(audience.Cell);
            default:
                // A Server-kind audience lands here, which the coordinator avoids by never
                // building one for Server scope.
                throw new ArgumentOutOfRangeException(
                    nameof(audience),
                    audience.Kind,
                    "Unhandled networked event audience.");
        }
    }
}
