/*
 * Each update on a gameplay level, spawns or despawns the in-game actor of every entity that has
 * metadata, parent cell, transform, local ref id and base id, depending on whether its parent cell
 * is active for the local player. Locally owned main characters and entities carrying
 * LocalSyncedComponent are skipped. A despawned entity in an active cell is spawned only once its
 * network base id maps to a materialized local form id in the dynamic form registry. A spawned
 * entity outside the active cells is despawned. After the pass, the actor state's Update runs.
 */
using System;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Entities;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.State;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Systems
{
    internal partial class ActiveCellTrackingSystem : QuerySystem<MetadataComponent, ParentCellComponent, TransformComponent, LocalRefIdComponent, BaseIdComponent>
    {
        private OblivionMpEventBus _eventBus = null!;
        private ClientOwnershipManager _clientOwnershipManager = null!;
        private LocalPlayerCellTrackingSystem _localPlayerCellTracking = null!;
        private DynamicFormRegistry _dynamicFormRegistry = null!;
        private ILogger _logger = null!;

        public ActiveCellTrackingSystem(OblivionMpEventBus eventBus, ClientOwnershipManager clientOwnershipManager,
            OblivionMpEntityActorState entityActorState, LocalPlayerCellTrackingSystem localPlayerCellTrackingSystem,
            DynamicFormRegistry dynamicFormRegistry, ILogger logger)
        {
            _eventBus = eventBus;
            _clientOwnershipManager = clientOwnershipManager;
            _entityActorState = entityActorState;
            _localPlayerCellTracking = localPlayerCellTrackingSystem;
            _dynamicFormRegistry = dynamicFormRegistry;
            _logger = logger;
        }

        protected override void OnUpdate()
        {
            if (!_eventBus.IsGameplayLevel) // This can actually run after changing levels
            {
                return;
            }

            // Spawn and despawn decisions for every matching entity are made first, so the actor
            // state update below sees all of this frame's requests.
            Query.ForEachEntity(OnEntityUpdate);

            _entityActorState.Update();
        }

        private void OnEntityUpdate(ref MetadataComponent metaComp, ref ParentCellComponent parentCellComp,
            ref TransformComponent transComp, ref LocalRefIdComponent refIdComp, ref BaseIdComponent baseIdComp,
            Entity entity)
        {
            // Locally owned main characters are handled in their own systems, so skip them here
            bool isLocalNetEntity = _clientOwnershipManager.OwnsEntity(metaComp);
            // Ownership alone is not enough to skip: a main character owned by another client, or
            // a locally owned entity without MainCharacterComponent, still goes through the cell
            // logic.
            if (isLocalNetEntity && entity.HasComponent<MainCharacterComponent>())
            {
                return;
            }

            // Skip locally synced entities
            if (entity.HasComponent<LocalSyncedComponent>())
            {
                return;
            }

            // The parent cell's kind and X/Y grid coordinates are checked against the cells that
            // the local player tracking system considers active.
            bool inActiveCell = _localPlayerCellTracking.IsInActiveCell(parentCellComp.Kind, parentCellComp.X,
                parentCellComp.Y);
            var isDespawned = _entityActorState.GetEntityStatus(entity) ==
                              OblivionMpEntityActorState.StatusKind.Despawned;

            // Only two mismatches cause work: in an active cell but despawned, or outside the
            // active cells but not despawned; the other two combinations are already consistent
            // and left alone.
            if (inActiveCell && isDespawned)
            {
                // Check if the base form exists before we bother trying to spawn its actor
                var lookup = _dynamicFormRegistry.TryGetLocalFormId(baseIdComp.BaseId, out uint formId);
                // A Materializing or missing base form returns without changing the status, so the
                // entity stays Despawned and the spawn is attempted again on a later update.
                switch (lookup)
                {
                    case DynamicFormLookupResult.Materializing: // Wait until materialization finishes before we try to spawn it again
                        _logger.LogDebug("Base form {NetworkFormId} is still being materialized here, not spawning its actor yet", baseIdComp.BaseId);
                        return;
                    case DynamicFormLookupResult.FormEntityNotFound:
                        _logger.LogError("No form entity {NetworkFormId} here, not spawning its actor", baseIdComp.BaseId);
                        return;
                    default:
                        // Any lookup result other than these three cases throws here.
                        throw new ArgumentOutOfRangeException(nameof(lookup), lookup, "Unhandled dynamic form lookup result");
                    case DynamicFormLookupResult.Materialized:
                        // The resolved local form id is used rather than the network base id, and
                        // the actor is placed at the entity's current transform position and
                        // rotation.
                        _entityActorState.StartSpawnEntityActor(entity, formId, 1, transComp.Position,
                            transComp.Rotation);
                        break;
                }
            }
            else if (!inActiveCell && !isDespawned)
            {
                // The local ref id component is passed by reference, so the despawn call can
                // change the entity's stored ref id.
                _entityActorState.DespawnActorForExistingEntity(entity, ref refIdComp);
            }
        }
    }
}
