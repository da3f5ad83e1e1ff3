/*
 * Coordinates summoned creatures between this client, its game and the relay server on each
 * update, once a valid native binding is set. Pending summon requests and endings are sent on
 * every update, and the rest runs only while a gameplay level is active. In that part, per-update
 * sets are cleared, each queried summon entity is handled, and then entries that were not seen are
 * dropped. This client's own summons are compared with the previous update. One whose entity
 * disappears is kept in transit with the area it was lost in, and when the player later stands in
 * a different area with a known cell, it is brought along and reported to the server once.
 */
#nullable enable
using System;
using System.Collections.Generic;
using System.Numerics;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.Logging;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems;

#pragma warning disable CS0612, CS0618

internal partial class SummonRequestSystem : QuerySystem<MetadataComponent, SummonedByComponent, MappingComponent<nint>, LocalRefIdComponent>
{
    [DeriveNativeBinding]
    public partial struct NativeBinding
    {
        public nint Target;
        public unsafe delegate* unmanaged<nint, uint, uint, uint*, byte> TakeRequest;
        public unsafe delegate* unmanaged<nint, uint, byte> TakeEnded;
        public unsafe delegate* unmanaged<nint, uint, nint, void> Claim;
        public unsafe delegate* unmanaged<nint, uint, void> Forget;
        public unsafe delegate* unmanaged<nint, NetworkId, byte, void> ApplyPlayerSummonAggression;
    }

    /// <summary>
    /// All collections are created once here and are then cleared or reused between updates, not
    /// reallocated.
    /// </summary>
    public SummonRequestSystem(
        ClientState clientState,
        ClientOwnershipManager clientOwnership,
        OblivionMpEventBus eventBus,
        OblivionMpEntityActorState entityActorState,
        Store world,
        RpcHandlers rpc,
        IRelayClient relayClient)
    {
        _clientState = clientState;
        _clientOwnership = clientOwnership;
        _eventBus = eventBus;
        _entityActorState = entityActorState;
        _rpcHandlers = rpc;
        _relayClient = relayClient;

        _actors = world.Query<LocalRefIdComponent, RefIdComponent>();
        _characters = world.Query<MetadataComponent, MainCharacterComponent, ParentCellComponent>();

        _claimedRefIdByNetId = new Dictionary<NetworkId, uint>();
        _ownedThisUpdate = new HashSet<NetworkId>();
        _seenThisUpdate = new HashSet<NetworkId>();
        _aggressionApplied = new HashSet<NetworkId>();
        _lost = new List<NetworkId>();

        // Own summons found in the current entity pass, keyed by local ref id and rebuilt on every
        // gameplay update.
        _ownSummonsSeen = new Dictionary<uint, OwnSummon>();
        // our own summon entities present it the query last, to tell apart the ones that are no longer there
        _ownSummonsLastUpdate = new Dictionary<uint, OwnSummon>();
        // our own summon entities that have left their cell together with their actor, with the server refId to send
        _ownSummonsInTransit = new Dictionary<uint, OwnSummonInTransit>();
        // Scratch list for ForgetOwnSummonInTransit, so removals happen after the dictionary has
        // been walked.
        _ownSummonsDone = new List<uint>();
    }

    protected override void OnUpdate()
    {
        if (!_binding.IsValid)
        {
            return;
        }

        // requests and endings don't depend on the level
        SendRequests();
        SendEnded();

        // Clearing happens after this check, so outside a gameplay level the own-summon
        // dictionaries keep their contents.
        if (!_eventBus.IsGameplayLevel)
        {
            return;
        }

        _ownedThisUpdate.Clear();
        _seenThisUpdate.Clear();
        _ownSummonsSeen.Clear();

        // Fills the seen sets that the three steps below read, so those steps must stay after it.
        Query.ForEachEntity(UpdateSummon);

        ForgetLost();
        ForgetGoneCopies();
        SettleOwnSummons();
    }

    public void BindNative(NativeBinding binding)
    {
        binding.EnsureValid();

        _binding = binding;
    }

    /// <summary>
    /// Called for each own summon on every update. Only on the first update it appears, when it has
    /// no entry from the last update, does it mark the actor to be kept on deletion and take it out
    /// of transit. If a summon is seen in updates 1 and 2, its actor is kept once, at update 1.
    /// </summary>
    private void TrackOwnSummon(Entity entity, uint localRefId, uint requestId)
    {
        var serverRefId = entity.GetComponent<RefIdComponent>().RefId;

        _ownSummonsSeen[localRefId] = new OwnSummon { ServerRefId = serverRefId, RequestId = requestId };

        if (_ownSummonsLastUpdate.ContainsKey(localRefId))
        {
            return;
        }

        _entityActorState.KeepActorOnDelete(entity, serverRefId);

        if (_ownSummonsInTransit.Remove(localRefId))
        {
            Logging.Logging.LogInformation($"Own summon refId={localRefId:X8} (request {requestId}) has its entity back");
        }
    }

    private void SettleOwnSummons()
    {
        foreach (var (localRefId, summon) in _ownSummonsLastUpdate)
        {
            // An entry already in transit is not rewritten, so LostInArea stays the area where it
            // first went missing.
            if (_ownSummonsSeen.ContainsKey(localRefId) || _ownSummonsInTransit.ContainsKey(localRefId))
            {
                continue;
            }

            // _ownSummonsArea is the area of the last update that saw any own summon, which may
            // differ from the current area.
            _ownSummonsInTransit[localRefId] = new OwnSummonInTransit
            {
                ServerRefId = summon.ServerRefId,
                RequestId = summon.RequestId,
                LostInArea = _ownSummonsArea
            };

            Logging.Logging.LogInformation($"Own summon refId={localRefId:X8} (request {summon.RequestId}) lost its entity, keeping its actor until the entity or the summon's end comes");
        }

        // fresh for the next update
        _ownSummonsLastUpdate.Clear();
        foreach (var (localRefId, summon) in _ownSummonsSeen)
        {
            _ownSummonsLastUpdate[localRefId] = summon;
        }

        // Left unchanged when nothing was seen, so it keeps the area where own summons were last
        // present.
        if (_ownSummonsSeen.Count > 0)
        {
            _ownSummonsArea = _clientState.CurrentAreaId;
        }

        // one that turned up in a different area along with the player, so send it to the server
        if (_ownSummonsInTransit.Count == 0 || _clientState.CurrentAreaId is not { } area)
        {
            return;
        }

        // Without an owned main character in a known cell, nothing is reported and the entries
        // wait for a later update.
        if (!TryGetLocalPlayerCell(out var cell))
        {
            return;
        }

        foreach (uint localRefId in _ownSummonsInTransit.Keys)
        {
            // A reference into the stored entry, so setting Reported below changes the
            // dictionary's value; no entries are added or removed in this loop.
            ref var summon = ref System.Runtime.InteropServices.CollectionsMarshal.GetValueRefOrNullRef(_ownSummonsInTransit, localRefId);

            // Each entry is sent once, and an entry still in the area where it was lost keeps
            // waiting. Lost in area A with the player in A, it waits; once the player is in B, it
            // is sent.
            if (summon.Reported || summon.LostInArea == area)
            {
                continue;
            }

            var newCell = new FullCellId(area, cell);

            _entityActorState.BringRef(localRefId, default(Vector3), false);

            Logging.Logging.LogInformation($"Own summon refId={localRefId:X8} (request {summon.RequestId}) came along to {newCell}, sending it to the server");

            // The static lambda gets its values as arguments, so nothing is captured, and the send
            // runs later on the relay scheduler.
            _relayClient.Scheduler.Schedule(
                static (_, rpc, cell0, refId0) => rpc.SendDiscoveredUnmappedActor(cell0, refId0),
                _rpcHandlers, newCell, summon.ServerRefId);

            summon.Reported = true;
        }
    }

    /// <summary>
    /// Drops every in-transit summon with the given request id, since several local ref ids can
    /// share one, and releases each kept actor.
    /// </summary>
    private void ForgetOwnSummonInTransit(uint requestId)
    {
        _ownSummonsDone.Clear();

        foreach (var (localRefId, summon) in _ownSummonsInTransit)
        {
            if (summon.RequestId != requestId)
            {
                continue;
            }

            _entityActorState.ForgetKeptActor(summon.ServerRefId);
            _ownSummonsDone.Add(localRefId);
        }

        foreach (uint localRefId in _ownSummonsDone)
        {
            _ownSummonsInTransit.Remove(localRefId);
        }
    }

    /// <summary>
    /// Scans main characters owned by this client. An exterior cell is built from X and Y, all
    /// interiors share one fixed id, and an unknown kind leaves found false. If several characters
    /// match, the last one visited wins, and an unhandled kind throws.
    /// </summary>
    private bool TryGetLocalPlayerCell(out CellId cell)
    {
        bool found = false;
        var localCell = default(CellId);

        _characters.ForEachEntity((ref MetadataComponent meta, ref MainCharacterComponent _, ref ParentCellComponent parentCell, Entity _) =>
        {
            if (!_clientOwnership.OwnsEntity(meta))
            {
                return;
            }

            switch (parentCell.Kind)
            {
                case ParentCellKind.Exterior:
                    localCell = BraviLor.Relay.Common.Oblivion.OblivionCellIds.Exterior(parentCell.X, parentCell.Y);
                    found = true;
                    break;

                case ParentCellKind.Interior:
                    localCell = BraviLor.Relay.Common.Oblivion.OblivionCellIds.Interior;
                    found = true;
                    break;

                case ParentCellKind.Unknown:
                    break;

                default:
                    throw new ArgumentOutOfRangeException(nameof(parentCell.Kind), parentCell.Kind, "Unhandled parent cell kind.");
            }
        });

        cell = localCell;
        return found;
    }

    /// <summary>
    /// Ids whose aggression was applied but whose entity was not seen in this pass are removed, so
    /// a copy that comes back no longer counts as applied.
    /// </summary>
    private void ForgetGoneCopies()
    {
        _lost.Clear();

        foreach (var netId in _aggressionApplied)
        {
            if (!_seenThisUpdate.Contains(netId))
            {
                _lost.Add(netId);
            }
        }

        foreach (var netId in _lost)
        {
            _aggressionApplied.Remove(netId);
        }
    }

    /// <summary>
    /// A player master maps to the local player's ref id only when it is this client's player, and
    /// otherwise to 0. Other masters are matched by server ref id among actors with a nonzero local
    /// id, and the result is 0 when none matches.
    /// </summary>
    private uint LocalRefIdOfMaster(in SummonedByComponent summonedBy)
    {
        if (summonedBy.MasterPlayer != PlayerId.Invalid)
        {
            return summonedBy.MasterPlayer == _clientState.LocalPlayerId ? _entityActorState.GetLocalPlayerRefId() : 0;
        }

        uint masterRefId = summonedBy.MasterRefId;
        uint localRefId = 0;

        _actors.ForEachEntity((ref LocalRefIdComponent local, ref RefIdComponent server, Entity _) =>
        {
            if (server.RefId == masterRefId && local.RefId != 0)
            {
                localRefId = local.RefId;
            }
        });

        return localRefId;
    }

    /// <summary>
    /// Falls back to the given id when no actor maps it, so with no mapping, 7 returns 7.
    /// </summary>
    private uint ServerRefIdOf(uint localRefId)
    {
        uint serverRefId = localRefId;

        _actors.ForEachEntity((ref LocalRefIdComponent local, ref RefIdComponent server, Entity _) =>
        {
            if (local.RefId == localRefId && server.RefId != 0)
            {
                serverRefId = server.RefId;
            }
        });

        return serverRefId;
    }
}
