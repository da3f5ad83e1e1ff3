/*
 * Bridges the mod and the relay server for the core RPCs. Each Send method serializes its
 * arguments in a fixed order into a fresh NetDataWriter and sends the result under its code
 * shifted by ServerRpcManifest.Offset. Health changes and item transfers are raised as networked
 * events instead. OnScopeStart registers OnServerRpc for the one incoming RPC, whose ref ids
 * collect in a concurrent queue until TryTakeNpcFoundInAnotherArea dequeues them, and Dispose
 * unregisters the same delegate. Both outgoing paths drop the message, with a debug log, while the
 * relay has no connected client.
 */
using System.Collections.Concurrent;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Client;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using BraviLor.SDK.Client.Entities;
using BraviLor.SDK.Events;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;

namespace OblivionMpCSharpMod;

/// <summary>
/// The client's side of OblivionMP.SDK.Common's core RPCs (as their generator writes it for a client): each
/// client-to-server RPC is sent under its code, and the one server-to-client RPC is received and kept until taken.
/// Health changes and item transfers are networked events of the SDK, raised with the entities they name.
/// </summary>
internal sealed class RpcHandlers(
    HotSwappableRelayClient relay,
    INetworkedEvents networkedEvents,
    ClientEntityApi entityApi,
    Store world,
    ILogger logger) : IHostedService, IDisposable
{
    /// <summary>
    /// Concurrent so that OnServerRpc can enqueue and TryTakeNpcFoundInAnotherArea can dequeue
    /// without a lock of their own.
    /// </summary>
    private readonly ConcurrentQueue<uint> _npcsFoundInAnotherArea = new();
    /// <summary>
    /// Kept so that Dispose removes the very delegate instance that was registered; null means
    /// nothing is registered.
    /// </summary>
    private Action<ServerEventHeader, NetDataReader>? _onServerRpc;

    /// <summary>
    /// Shifts a relay message code into the server RPC range: were the offset 100, code 5 would go
    /// out as 105. The sum is cast to ushort, so it wraps past 65535.
    /// </summary>
    private static ushort Code(RelayMessageCode code) => (ushort)((ushort)code + ServerRpcManifest.Offset);

    public void OnScopeStart()
    {
        _onServerRpc = OnServerRpc;
        // The shifted code is cast back to RelayMessageCode only because the registration takes
        // that type; it must match the code OnServerRpc checks.
        relay.AddServerRpcMessageHandler((RelayMessageCode)Code(RelayMessageCode.NpcFoundInAnotherArea), _onServerRpc);
    }

    public void Dispose()
    {
        // Skips removal when OnScopeStart never ran, and clearing the field afterwards makes a
        // second Dispose do nothing.
        if (_onServerRpc != null)
            relay.RemoveServerRpcMessageHandler((RelayMessageCode)Code(RelayMessageCode.NpcFoundInAnotherArea), _onServerRpc);
        _onServerRpc = null;
    }

    /// <summary>A placed NPC the server says lives in another area, oldest first.</summary>
    public bool TryTakeNpcFoundInAnotherArea(out uint refId) => _npcsFoundInAnotherArea.TryDequeue(out refId);

    public void SendMarkCellDiscovered(FullCellId cellId) => Send(RelayMessageCode.MarkCellDiscovered, w => cellId.Serialize(w));

    /// <summary>
    /// The write order (cell id, then actors) is the payload layout the server reads; each Send
    /// method must keep its order in step with the reader.
    /// </summary>
    public void SendDiscoveredCellActors(FullCellId cellId, DiscoveredCellActorsData actors) =>
        Send(RelayMessageCode.DiscoveredCellActors, w => { cellId.Serialize(w); actors.Serialize(w); });

    public void SendDiscoveredCellSpawners(FullCellId cellId, DiscoveredCellSpawnersData spawners) =>
        Send(RelayMessageCode.DiscoveredCellSpawners, w => { cellId.Serialize(w); spawners.Serialize(w); });

    public void SendDiscoveredLeveledLists(DiscoveredLeveledListsData lists) =>
        Send(RelayMessageCode.DiscoveredLeveledLists, w => lists.Serialize(w));

    public void SendDiscoveredUnmappedActor(FullCellId cellId, uint refId) =>
        Send(RelayMessageCode.DiscoveredUnmappedActor, w => { cellId.Serialize(w); w.Put(refId); });

    /// <summary>
    /// Carries an empty payload: the code alone is the message.
    /// </summary>
    public void SendRotateCellMasters() => Send(RelayMessageCode.RotateCellMasters, _ => { });

    public void SendNpcFollowedThroughDoor(uint refId) => Send(RelayMessageCode.NpcFollowedThroughDoor, w => w.Put(refId));

    public void SendNpcStayedBehind(uint refId) => Send(RelayMessageCode.NpcStayedBehind, w => w.Put(refId));

    public void SendNpcLeftThroughDoor(uint refId, FullCellId destination) =>
        Send(RelayMessageCode.NpcLeftThroughDoor, w => { w.Put(refId); destination.Serialize(w); });

    public void SendSummonRequested(FullCellId cellId, PlayerId masterPlayer, uint masterRefId, SummonRequestData request) =>
        Send(RelayMessageCode.SummonRequested, w => { cellId.Serialize(w); masterPlayer.Serialize(w); w.Put(masterRefId); request.Serialize(w); });

    public void SendSummonEnded(uint requestId) => Send(RelayMessageCode.SummonEnded, w => w.Put(requestId));

    /// <summary>Raises HealthChangedEvent: the victim (a player's character, or the entity of a ref) lost or gained health.</summary>
    public void SendHealthChanged(PlayerId victimPlayer, uint victimRefId, PlayerId sourcePlayer, uint sourceRefId, float amount)
    {
        // The victim is required: with no matching entity, or one without Vitals, the change is
        // logged as an error and dropped.
        if (!TryFind(victimPlayer, victimRefId, out var victimEntity) || !entityApi.Handle(victimEntity).TryAs(out Vitals victim))
        {
            logger.LogError("Health change of {Player}/{RefId:X8}: no entity with vitals here", victimPlayer, victimRefId);
            return;
        }

        // The attacker is optional: an unknown source, or one that is not a Character, leaves
        // Attacker null.
        Character? attacker = TryFind(sourcePlayer, sourceRefId, out var sourceEntity) && entityApi.Handle(sourceEntity).TryAs(out Character character)
            ? character
            : null;
        Raise(new HealthChangedEvent { Victim = victim, Attacker = attacker, Amount = amount });
    }

    /// <summary>Raises ItemTransferEvent: the server moves the items, or refuses.</summary>
    public void SendRequestItemTransfer(ItemTransfer transfer) =>
        Raise(new ItemTransferEvent
        {
            Cause = transfer.Cause,
            From = transfer.From,
            To = transfer.To,
            Stack = transfer.Stack,
            MerchantRefId = transfer.MerchantRefId,
            UnitValue = transfer.UnitValue,
            Price = transfer.Price,
            Placement = transfer.Placement,
        });

    /// <summary>
    /// Matches by player first, so a valid player id found on a main character wins over the ref
    /// id; only then are RefIdComponent entities matched. PlayerId.Invalid and ref id 0 make their
    /// pass match nothing, and each pass is a linear scan.
    /// </summary>
    private bool TryFind(PlayerId player, uint refId, out Entity entity)
    {
        foreach (var candidate in world.Query<MainCharacterComponent>().Entities)
        {
            if (player != PlayerId.Invalid && candidate.GetComponent<MainCharacterComponent>().PlayerId == player)
            {
                entity = candidate;
                return true;
            }
        }

        foreach (var candidate in world.Query<RefIdComponent>().Entities)
        {
            if (refId != 0 && candidate.GetComponent<RefIdComponent>().RefId == refId)
            {
                entity = candidate;
                return true;
            }
        }

        // Neither pass matched, so the entity is default and callers must not use it.
        entity = default;
        return false;
    }

    private void Raise<T>(T networkEvent) where T : struct, INetworkedEvent
    {
        // A null Current and a disconnected client both count as no connection, checked again at
        // each call.
        if (relay.Current is not { IsConnected: true })
        {
            logger.LogDebug("{Event} not raised: no relay connection", typeof(T).Name);
            return;
        }
        networkedEvents.Raise(networkEvent);
    }

    private void Send(RelayMessageCode code, Action<NetDataWriter> write)
    {
        if (relay.Current is not { IsConnected: true })
        {
            logger.LogDebug("{Rpc} not sent: no relay connection", code);
            return;
        }

        // Each call gets a new writer, filled by the caller's callback, so no buffer is shared
        // between sends.
        var writer = new NetDataWriter();
        write(writer);
        relay.SendToServer(Code(code), writer);
    }

    private void OnServerRpc(ServerEventHeader header, NetDataReader reader)
    {
        // Checks the event code again and reads with TryGetUInt, so a payload too short for a uint
        // enqueues nothing.
        if (header.EventCode == Code(RelayMessageCode.NpcFoundInAnotherArea) && reader.TryGetUInt(out var refId))
            _npcsFoundInAnotherArea.Enqueue(refId);
    }
}
