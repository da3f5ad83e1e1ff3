using System;
using System.Collections.Generic;
using Friflo.Engine.ECS;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.Interop.Systems;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems
{
	// The other half of NpcSimulationOwnershipSystem: its state, the game's table ([DeriveNativeBinding]'s part and what
	// the system asks of the game), which machine simulates each npc, and the load door results the game reports.
	internal unsafe partial class NpcSimulationOwnershipSystem : INativeBindable<NpcSimulationOwnershipSystem.NativeBinding>
	{
		// At most this many npcs change the machine that simulates them in one tick: the game spreads the switches of
		// a whole cell changing hands over several frames.
		const int MaxLocalTransitionsPerTick = 8;

		readonly ClientOwnershipManager _clientOwnership;
		readonly OblivionMpEventBus _eventBus;
		readonly RpcHandlers _rpc;
		readonly IRelayClient _relayClient;
		readonly ClientState _clientState;
		readonly TesUeRegistry _tesUeRegistry;
		readonly OblivionMpEntityActorState _entityActorState;

		readonly ArchetypeQuery<MetadataComponent, MainCharacterComponent, LocalRefIdComponent> _characters;
		// the main characters, by their local ref id and by their network id
		readonly Dictionary<uint, NetworkId> _characterByRefId;
		readonly Dictionary<NetworkId, uint> _refIdByCharacter;
		// the server ref id of each npc mapped here in the last pass, by its local ref id
		readonly Dictionary<uint, uint> _serverRefIdByLocalRefId;
		// npcs that took a load door after the local player: their server ref id by their local ref id
		readonly Dictionary<uint, uint> _doorFollowers;
		readonly List<uint> _followersSent;
		// placed npcs (by ref id) that follow another player through a load door
		readonly HashSet<uint> _followersOfOthers;
		// placed npcs (by ref id) whose copies are disabled since they left through a load door on another machine
		readonly HashSet<uint> _copiesDisabledForLeave;
		readonly HashSet<uint> _placedNpcsSeen;
		readonly List<uint> _followersVanished;
		readonly List<uint> _leaveCopiesGone;

		CellId _localPlayerCell;
		bool _localPlayerCellKnown;
		int _localTransitionsThisTick;
		// the area the door followers are expected in: the first the client is in once they were reported
		AreaId? _doorFollowersArea;
		NativeBinding _binding;

		public partial struct NativeBinding : INativeBinding
		{
			public nint Target;

			/// <summary>(target, pawn) → 1 when this game runs the npc's AI, 0 when the npc is a puppet of another machine's.</summary>
			public delegate* unmanaged<nint, nint, byte> IsSimulated;

			/// <summary>(target, pawn, 1 to run the npc's AI here, 0 to leave it a puppet the sync systems move).</summary>
			public delegate* unmanaged<nint, nint, byte, void> SetSimulated;

			/// <summary>
			/// (target, out local ref id, out result, out destination) → 1 when the game had a load door result to report:
			/// an npc followed the local player through a load door (Followed), stayed behind when the player took one
			/// (Stayed), or took one on its own (Left, with the cell it went to, default when the door is not known).
			/// </summary>
			public delegate* unmanaged<nint, uint*, DoorFollowResult*, FullCellId*, byte> TakeDoorResult;

			public readonly bool IsValid => Target != 0 && IsSimulated != null && SetSimulated != null && TakeDoorResult != null;

			public readonly void EnsureValid() {
				if (!IsValid) throw new InvalidOperationException("NpcSimulationOwnershipSystem.NativeBinding is incomplete.");
			}
		}

		// The client that owns an npc's entity simulates the npc; every other client shows a puppet of it.
		void UpdateNpc(ref MetadataComponent metaComp, ref MappingComponent<nint> mappingComp, ref LocalRefIdComponent refIdComp, ref LocalSyncedComponent syncedComp, Entity entity) {
			// Main characters are no npcs, and only npcs follow through load doors.
			if (_refIdByCharacter.ContainsKey(metaComp.NetId) || !entity.HasComponent<DoorFollowComponent>()) return;

			TrackFollowerOfAnotherPlayer(entity);

			var pawn = mappingComp.GameObject;
			if (pawn == IntPtr.Zero || refIdComp.RefId == 0 || !syncedComp.IsSynced) return;

			if (entity.TryGetComponent(out RefIdComponent serverRefIdComp) && serverRefIdComp.RefId != 0) {
				_serverRefIdByLocalRefId[refIdComp.RefId] = serverRefIdComp.RefId;
			}

			var simulateHere = _clientOwnership.OwnsEntity(metaComp);
			var simulatedHere = _binding.IsSimulated(_binding.Target, pawn) != 0;
			if (simulateHere == simulatedHere || _localTransitionsThisTick >= MaxLocalTransitionsPerTick) return;

			_localTransitionsThisTick++;
			_binding.SetSimulated(_binding.Target, pawn, simulateHere ? (byte)1 : (byte)0);
			Logging.Logging.LogDebug(simulateHere
				? $"Npc {metaComp.NetId} refId={refIdComp.RefId:X8} is ours, simulating it here"
				: $"Npc {metaComp.NetId} refId={refIdComp.RefId:X8} is simulated by {metaComp.Owner}, our copy is its puppet");
		}

		// What the game saw at the load doors goes to the server, which moves the npcs' entities accordingly.
		void SendDoorResults() {
			uint localRefId;
			DoorFollowResult result;
			FullCellId destination;
			while (_binding.TakeDoorResult(_binding.Target, &localRefId, &result, &destination) != 0) {
				// Main characters are no npcs.
				if (localRefId == 0 || _characterByRefId.ContainsKey(localRefId)) continue;

				var refId = _serverRefIdByLocalRefId.TryGetValue(localRefId, out var serverRefId) ? serverRefId : localRefId;
				switch (result) {
					case DoorFollowResult.Followed:
						Logging.Logging.LogInformation($"Npc refId={refId:X8} took the load door after us");
						_relayClient.Scheduler.Schedule(static (_, rpc, refId0) => rpc.SendNpcFollowedThroughDoor(refId0), _rpc, refId);
						_doorFollowers[localRefId] = refId;
						_doorFollowersArea = _clientState.CurrentAreaId;
						break;
					case DoorFollowResult.Stayed:
						Logging.Logging.LogInformation($"Npc refId={refId:X8} stayed behind when we took the load door");
						_relayClient.Scheduler.Schedule(static (_, rpc, refId0) => rpc.SendNpcStayedBehind(refId0), _rpc, refId);
						break;
					case DoorFollowResult.Left:
						Logging.Logging.LogInformation($"Npc refId={refId:X8} took a load door on its own to {destination}");
						_relayClient.Scheduler.Schedule(static (_, rpc, refId0, destination0) => rpc.SendNpcLeftThroughDoor(refId0, destination0), _rpc, refId, destination);
						break;
					case DoorFollowResult.Unknown:
						break;
					default:
						throw new ArgumentOutOfRangeException(nameof(result), result, "Unhandled door follow result.");
				}
			}
		}

		// Door followers arrive in the area the client is in after the door; once it leaves that area, they can't.
		void ForgetDoorFollowersOnAreaLeave() {
			if (_doorFollowers.Count == 0) return;

			var area = _clientState.CurrentAreaId;
			if (_doorFollowersArea is null) {
				_doorFollowersArea = area;
				return;
			}
			if (area == _doorFollowersArea) return;

			Logging.Logging.LogInformation($"Left area {_doorFollowersArea} before {_doorFollowers.Count} npc(s) that took the load door after us arrived, forgetting them");
			_doorFollowers.Clear();
			_doorFollowersArea = null;
		}
	}
}
