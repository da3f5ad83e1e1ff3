#nullable enable
using System.Collections.Generic;
using System.Numerics;
using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems;

// The other half of SummonRequestSystem: its state, [DeriveNativeBinding]'s part of the table, and the summons'
// way: the game's summon requests go to the server, which makes an entity for each; the requesting client's game
// claims the actor spawned for the entity as a summon of its master, and reports when the summon ends; other clients
// show a copy, told whose summon it is.
internal unsafe partial class SummonRequestSystem : INativeBindable<SummonRequestSystem.NativeBinding>
{
    private readonly ClientState _clientState;
    private readonly ClientOwnershipManager _clientOwnership;
    private readonly OblivionMpEventBus _eventBus;
    private readonly OblivionMpEntityActorState _entityActorState;
    private readonly RpcHandlers _rpcHandlers;
    private readonly IRelayClient _relayClient;

    // server ref ids by the local ref ids of the actors
    private readonly ArchetypeQuery<LocalRefIdComponent, RefIdComponent> _actors;
    private readonly ArchetypeQuery<MetadataComponent, MainCharacterComponent, ParentCellComponent> _characters;

    // the local ref id of the actor the game claimed for each summon this client simulates
    private readonly Dictionary<NetworkId, uint> _claimedRefIdByNetId;
    private readonly HashSet<NetworkId> _ownedThisUpdate;
    private readonly HashSet<NetworkId> _seenThisUpdate;
    // copies of players' summons the game was told whose they are
    private readonly HashSet<NetworkId> _aggressionApplied;
    private readonly List<NetworkId> _lost;

    // this client's own summons (by the local ref id of their actor) present in the query this update
    private readonly Dictionary<uint, OwnSummon> _ownSummonsSeen;
    private readonly Dictionary<uint, OwnSummon> _ownSummonsLastUpdate;
    private readonly Dictionary<uint, OwnSummonInTransit> _ownSummonsInTransit;
    private readonly List<uint> _ownSummonsDone;
    // the area the own summons were last seen in
    private AreaId? _ownSummonsArea;

    // requests whose summon ended while its entity was here: when the entity goes, the actor kept for it goes too
    private readonly HashSet<uint> _endedRequests = [];
    private readonly List<uint> _endedInTransit = [];
    private uint _nextRequestId = 1;
    private NativeBinding _binding;

    // Target is declared with the functions (in SummonRequestSystem.cs), first: the fields of a partial struct keep
    // their order only within one declaration.
    public partial struct NativeBinding : INativeBinding
    {
        // TakeRequest: (target, the request id this client gives the request, the size of NativeSummonRequest, out the
        //   request as a NativeSummonRequest) → 1 when the game had a summon request not yet taken.
        // TakeEnded: (target, request id) → 1, once, when the summon of that request ended in the game.
        // Claim: (target, local ref id of the master, pawn): the pawn, the actor of a summon this client simulates,
        //   becomes a summon of the master's actor.
        // Forget: (target, local ref id of a claimed actor): this client no longer simulates that summon.
        // ApplyPlayerSummonAggression: (target, network id of a copy of a player's summon, 1 when the local player is
        //   its master, else 0): whose side the copy is on.
        public readonly bool IsValid =>
            Target != 0 && TakeRequest != null && TakeEnded != null && Claim != null && Forget != null && ApplyPlayerSummonAggression != null;

        public readonly void EnsureValid()
        {
            if (!IsValid)
                throw new InvalidOperationException("SummonRequestSystem.NativeBinding is incomplete.");
        }
    }

    /// <summary>A summon the game asks for, as TakeRequest writes it.</summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct NativeSummonRequest
    {
        /// <summary>The local ref id of the caster: the local player's actor, or an npc this client simulates.</summary>
        public uint MasterRefId;
        public uint BaseId;
        public Vector3 Position;
        public float Rotation;
        public ushort Level;
        /// <summary>1 when the summon lasts <see cref="RemainingSeconds"/>, 0 when it lasts until it is ended.</summary>
        public byte Expires;
        public float RemainingSeconds;
    }

    private struct OwnSummon
    {
        public uint ServerRefId;
        public uint RequestId;
    }

    private struct OwnSummonInTransit
    {
        public uint ServerRefId;
        public uint RequestId;
        public AreaId? LostInArea;
        public bool Reported;
    }

    /// <summary>The game's summon requests go to the server, each under the next request id of this client.</summary>
    private void SendRequests()
    {
        if (_clientState.LocalPlayerId is not { } player || _clientState.CurrentAreaId is not { } area || !TryGetLocalPlayerCell(out var cell))
        {
            return;
        }

        var request = default(NativeSummonRequest);
        while (_binding.TakeRequest(_binding.Target, _nextRequestId, (uint)sizeof(NativeSummonRequest), (uint*)&request) != 0)
        {
            uint requestId = _nextRequestId++;

            // The local player's summons name the player; an npc's name the npc by its server ref id.
            bool byPlayer = request.MasterRefId == _entityActorState.GetLocalPlayerRefId();
            PlayerId masterPlayer = byPlayer ? player : PlayerId.Invalid;
            uint masterRefId = byPlayer ? 0 : ServerRefIdOf(request.MasterRefId);

            var data = new SummonRequestData
            {
                RequestId = requestId,
                BaseId = request.BaseId,
                Position = request.Position,
                Rotation = request.Rotation,
                Level = request.Level,
                Expires = request.Expires != 0,
                RemainingSeconds = request.RemainingSeconds,
            };
            var cellId = new FullCellId(area, cell);

            Logging.Logging.LogInformation($"Summon request {requestId} of base {request.BaseId:X8} by {(byPlayer ? $"player {player}" : $"refId={masterRefId:X8}")} in {cellId}");

            _relayClient.Scheduler.Schedule(
                static (_, rpc, cell0, masterPlayer0, masterRefId0, data0) => rpc.SendSummonRequested(cell0, masterPlayer0, masterRefId0, data0),
                _rpcHandlers, cellId, masterPlayer, masterRefId, data);
        }
    }

    /// <summary>The own summons that ended in the game end on the server; those in transit let go of their kept actor.</summary>
    private void SendEnded()
    {
        foreach (var summon in _ownSummonsLastUpdate.Values)
        {
            if (_endedRequests.Contains(summon.RequestId) || _binding.TakeEnded(_binding.Target, summon.RequestId) == 0)
            {
                continue;
            }

            _endedRequests.Add(summon.RequestId);
            ScheduleEnded(summon.RequestId);
        }

        _endedInTransit.Clear();
        foreach (var summon in _ownSummonsInTransit.Values)
        {
            // Its end went out while its entity was here, and the entity is gone since.
            if (_endedRequests.Remove(summon.RequestId))
            {
                _endedInTransit.Add(summon.RequestId);
                continue;
            }

            if (_binding.TakeEnded(_binding.Target, summon.RequestId) == 0)
            {
                continue;
            }

            ScheduleEnded(summon.RequestId);
            _endedInTransit.Add(summon.RequestId);
        }

        foreach (uint requestId in _endedInTransit)
        {
            ForgetOwnSummonInTransit(requestId);
        }
    }

    private void ScheduleEnded(uint requestId)
    {
        Logging.Logging.LogInformation($"Summon of request {requestId} ended, telling the server");

        _relayClient.Scheduler.Schedule(static (_, rpc, requestId0) => rpc.SendSummonEnded(requestId0), _rpcHandlers, requestId);
    }

    /// <summary>
    /// A summon with an actor here: this client's simulates it, so the game claims its actor for the master; a copy of
    /// a player's summon is told whose side it is on.
    /// </summary>
    private void UpdateSummon(ref MetadataComponent meta, ref SummonedByComponent summonedBy, ref MappingComponent<nint> mapping,
        ref LocalRefIdComponent localRefId, Entity entity)
    {
        NetworkId netId = meta.NetId;
        _seenThisUpdate.Add(netId);

        nint pawn = mapping.GameObject;
        uint refId = localRefId.RefId;
        if (pawn == 0 || refId == 0)
        {
            return;
        }

        if (!_clientOwnership.OwnsEntity(meta))
        {
            ApplyAggression(netId, in summonedBy);
            return;
        }

        _ownedThisUpdate.Add(netId);

        if (summonedBy.Requester == _clientState.LocalPlayerId)
        {
            TrackOwnSummon(entity, refId, summonedBy.RequestId);
        }

        if (_claimedRefIdByNetId.TryGetValue(netId, out uint claimed))
        {
            if (claimed == refId)
            {
                return;
            }

            // The entity has another actor now: the old one is no summon of ours any more.
            _binding.Forget(_binding.Target, claimed);
            _claimedRefIdByNetId.Remove(netId);
        }

        uint masterRefId = LocalRefIdOfMaster(in summonedBy);
        if (masterRefId == 0)
        {
            return;
        }

        _binding.Claim(_binding.Target, masterRefId, pawn);
        _claimedRefIdByNetId[netId] = refId;

        Logging.Logging.LogInformation($"Summon {netId} refId={refId:X8} (request {summonedBy.RequestId}) claimed for its master refId={masterRefId:X8}");
    }

    private void ApplyAggression(NetworkId netId, in SummonedByComponent summonedBy)
    {
        if (summonedBy.MasterPlayer == PlayerId.Invalid || !_aggressionApplied.Add(netId))
        {
            return;
        }

        bool ours = summonedBy.MasterPlayer == _clientState.LocalPlayerId;
        _binding.ApplyPlayerSummonAggression(_binding.Target, netId, ours ? (byte)1 : (byte)0);
    }

    /// <summary>The summons this client no longer simulates: the game lets go of the actors it claimed for them.</summary>
    private void ForgetLost()
    {
        _lost.Clear();

        foreach (var netId in _claimedRefIdByNetId.Keys)
        {
            if (!_ownedThisUpdate.Contains(netId))
            {
                _lost.Add(netId);
            }
        }

        foreach (var netId in _lost)
        {
            _claimedRefIdByNetId.Remove(netId, out uint refId);
            _binding.Forget(_binding.Target, refId);

            Logging.Logging.LogInformation($"Summon {netId} refId={refId:X8} is no longer simulated here, the game lets go of it");
        }
    }
}
