/*
 * Each update, once a valid native binding is stored, drains the server's notices of NPCs living
 * in another area and disables our copy of each. Outside gameplay levels it stops there; otherwise
 * it rebuilds the character lookups and the local player's cell, then walks the synced NPC query.
 * Per-tick sets such as _placedNpcsSeen are cleared before that walk and read after it, so copies
 * of NPCs marked as following another player or leaving alone are disabled or forgotten once their
 * refId goes unseen. NPCs that followed us through a door are dropped from _doorFollowers once
 * mapped, or reported to the server from our cell.
 */
using System;
using System.Collections.Generic;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Client;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.State;
using BraviLor.Api.Multiplayer.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Systems
{
	// Decides which machine simulates each placed NPC and keeps our copies of NPCs that live
	// elsewhere, or that followed another player through a load door, out of the game.
	internal partial class NpcSimulationOwnershipSystem : QuerySystem<MetadataComponent, MappingComponent<nint>, LocalRefIdComponent, LocalSyncedComponent>
	{
		public NpcSimulationOwnershipSystem(ClientOwnershipManager clientOwnership, OblivionMpEventBus eventBus, Store world, RpcHandlers rpc, IRelayClient relayClient, ClientState clientState, TesUeRegistry tesUeRegistry, OblivionMpEntityActorState entityActorState) {
			_clientOwnership = clientOwnership;
			_eventBus = eventBus;
			_rpc = rpc;
			_relayClient = relayClient;
			_clientState = clientState;
			_tesUeRegistry = tesUeRegistry;
			_entityActorState = entityActorState;

			_characters = world.Query<MetadataComponent, MainCharacterComponent, LocalRefIdComponent>();
			_characterByRefId = new Dictionary<uint, NetworkId>();
			_refIdByCharacter = new Dictionary<NetworkId, uint>();
			_serverRefIdByLocalRefId = new Dictionary<uint, uint>();
			_doorFollowers = new Dictionary<uint, uint>();
			_followersSent = new List<uint>();
			_followersOfOthers = new HashSet<uint>();
			_copiesDisabledForLeave = new HashSet<uint>();
			_placedNpcsSeen = new HashSet<uint>();
			_followersVanished = new List<uint>();
			_leaveCopiesGone = new List<uint>();
		}

		protected override void OnUpdate() {
			// Nothing runs until BindNative has stored a valid binding.
			if (!_binding.IsValid) return;

			ForgetDoorFollowersOnAreaLeave();
			SendDoorResults();
			DisableNpcsFoundInAnotherArea();
			// The three steps above also run outside gameplay levels; the steps below rely on the
			// character lookups and per-tick sets rebuilt here.
			if (!_eventBus.IsGameplayLevel) return;

			CollectCharacters();
			_localTransitionsThisTick = 0;
			// Cleared before the query so the checks after it see only this tick's data: any
			// tracked refId not added to _placedNpcsSeen this tick counts as having left our
			// scope.
			_serverRefIdByLocalRefId.Clear();
			_placedNpcsSeen.Clear();
			Query.ForEachEntity(UpdateNpc);
			DisableVanishedFollowersOfOthers();
			ForgetLeaveCopiesGone();
			SendArrivedDoorFollowers();
		}

		public void BindNative(NativeBinding binding) {
			// The binding is checked before it is stored, so _binding only ever holds a checked
			// binding.
			binding.EnsureValid();
			_binding = binding;
		}

		void DisableNpcsFoundInAnotherArea() {
			while (_rpc.TryTakeNpcFoundInAnotherArea(out var refId)) {
				var keptRefId = _entityActorState.TakeKeptRefId(refId);
				// A zero result means no kept ref, so the server's refId itself is disabled.
				var copyRefId = keptRefId != 0 ? keptRefId : refId;
				Logging.Logging.LogInformation($"Npc refId={refId:X8} lives in another area on the server, disabling our copy refId={copyRefId:X8} of it");
				_entityActorState.DisableRef(copyRefId);
			}
		}

		void TrackFollowerOfAnotherPlayer(Entity entity) {
			if (!entity.TryGetComponent(out RefIdComponent refIdComp)) return;

			var refId = refIdComp.RefId;
			// Zero and server-assigned refIds are skipped, so only placed NPCs are tracked and
			// counted as seen.
			if (refId == 0 || OblivionRefIds.IsServerAssigned(refId)) return;

			_placedNpcsSeen.Add(refId);

			if (_clientState.LocalPlayerId is { } localPlayer
				&& entity.TryGetComponent(out DoorFollowComponent follow)
				&& follow.Result == DoorFollowResult.Followed
				&& follow.FollowedPlayer != localPlayer) {
				// HashSet.Add returns false for a refId already marked, so this logs once per
				// marking.
				if (_followersOfOthers.Add(refId)) {
					Logging.Logging.LogInformation($"Npc refId={refId:X8} took a load door after {follow.FollowedPlayer}, our copy goes once its entity leaves our scope");
				}
				return;
			}

			// An NPC that followed the local player fails this check too, because its result is
			// Followed, so it reaches the clearing below.
			if (_clientState.LocalPlayerId is { } localPlayerId
				&& entity.TryGetComponent(out DoorFollowComponent leave)
				&& leave.Result == DoorFollowResult.Left
				&& entity.GetComponent<MetadataComponent>().Owner != localPlayerId) {
				// The copy is disabled only on the first marking, not on every tick.
				if (_copiesDisabledForLeave.Add(refId)) {
					Logging.Logging.LogInformation($"Npc refId={refId:X8} left through a load door on its own, disabling our copy until its entity reaches a cell we have");
					_entityActorState.DisableRef(refId);
				}
				return;
			}

			// Any other state clears both marks; a copy disabled for leaving is not re-enabled
			// here.
			_copiesDisabledForLeave.Remove(refId);
			if (_followersOfOthers.Remove(refId)) {
				Logging.Logging.LogInformation($"Npc refId={refId:X8} is no longer marked as following another player through a load door");
			}
		}

		void DisableVanishedFollowersOfOthers() {
			if (_followersOfOthers.Count == 0) return;

			_followersVanished.Clear();
			// Gathered into a reused list first, because removing from a HashSet while enumerating
			// it throws.
			foreach (var refId in _followersOfOthers) {
				if (!_placedNpcsSeen.Contains(refId)) _followersVanished.Add(refId);
			}

			foreach (var refId in _followersVanished) {
				_followersOfOthers.Remove(refId);
				Logging.Logging.LogInformation($"Npc refId={refId:X8} took the load door after another player and left our scope, disabling our copy of it");
				_entityActorState.DisableRef(refId);
			}
		}

		void ForgetLeaveCopiesGone() {
			if (_copiesDisabledForLeave.Count == 0) return;

			_leaveCopiesGone.Clear();
			foreach (var refId in _copiesDisabledForLeave) {
				if (!_placedNpcsSeen.Contains(refId)) _leaveCopiesGone.Add(refId);
			}

			foreach (var refId in _leaveCopiesGone) {
				_copiesDisabledForLeave.Remove(refId);
			}
		}

		void SendArrivedDoorFollowers() {
			// A report needs our cell and area, so followers wait in _doorFollowers until both are
			// known.
			if (_doorFollowers.Count == 0 || !_localPlayerCellKnown) return;
			if (_clientState.CurrentAreaId is not { } areaId) return;

			_followersSent.Clear();
			foreach (var (localRefId, refId) in _doorFollowers) {
				// The follower already maps to an entity this tick, so it is dropped without
				// sending.
				if (_serverRefIdByLocalRefId.ContainsKey(localRefId)) {
					_followersSent.Add(localRefId);
				} else if (_tesUeRegistry.FindOwner(localRefId) != IntPtr.Zero) {
					var cell = new FullCellId(areaId, _localPlayerCell);
					Logging.Logging.LogInformation($"Npc refId={refId:X8} took the load door after us and stands here with no entity, sending it as {cell}");
					// The send is queued on the relay client's scheduler, with rpc, cell and refId
					// passed as arguments instead of being captured.
					_relayClient.Scheduler.Schedule<RpcHandlers, FullCellId, uint>(
						static (_, rpc, cell0, refId0) => rpc.SendDiscoveredUnmappedActor(cell0, refId0),
						_rpc, cell, refId);
					_followersSent.Add(localRefId);
				}
			}

			// Removed after the loop, since the dictionary cannot change while it is enumerated.
			foreach (var localRefId in _followersSent) {
				_doorFollowers.Remove(localRefId);
			}
		}

		void CollectCharacters() {
			_characterByRefId.Clear();
			_refIdByCharacter.Clear();
			// Reset each tick and set again only by an owned character with a known parent cell.
			_localPlayerCellKnown = false;
			_characters.ForEachEntity(CollectCharacter);
		}

		void CollectCharacter(ref MetadataComponent metaComp, ref MainCharacterComponent characterComp, ref LocalRefIdComponent refIdComp, Entity entity) {
			// Characters with a zero refId are left out of both lookups.
			if (refIdComp.RefId == 0) return;

			_characterByRefId[refIdComp.RefId] = metaComp.NetId;
			_refIdByCharacter[metaComp.NetId] = refIdComp.RefId;

			// The lookups cover every character, but only an owned one sets the local player's
			// cell.
			if (!_clientOwnership.OwnsEntity(metaComp) || !entity.TryGetComponent(out ParentCellComponent parentCell)) return;

			switch (parentCell.Kind) {
				case ParentCellKind.Unknown:
					return;
				case ParentCellKind.Interior:
					// Every interior maps to the same cell id; exteriors are keyed by their grid X
					// and Y.
					_localPlayerCell = OblivionCellIds.Interior;
					_localPlayerCellKnown = true;
					return;
				case ParentCellKind.Exterior:
					_localPlayerCell = OblivionCellIds.Exterior(parentCell.X, parentCell.Y);
					_localPlayerCellKnown = true;
					return;
				default:
					// A parent cell kind added later throws here until it is handled.
					throw new ArgumentOutOfRangeException(nameof(parentCell.Kind), parentCell.Kind, "Unhandled parent cell kind.");
			}
		}

		[DeriveNativeBinding]
		public partial struct NativeBinding
		{
		}
	}
}
