/*
 * Every tenth gameplay update, walks the entities that carry a ref id, a sync flag, an actor
 * pointer mapping and metadata, and ties each to a loaded local actor. Unsynced entities in a
 * discovered cell are matched through the registry's owner lookup by ref id. If no actor is
 * loaded, they get a one-time bring request. Entities with no local ref go to materialization,
 * which reuses a kept actor or starts a spawn from the resolved local form. Disabled entities
 * release their actor and have their ref hidden once. Per-net-id sets stop repeated warnings,
 * bring requests and hides, and are pruned after each pass to the ids seen in it.
 */
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Managers;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.State;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System.Numerics;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Maps replicated entities to the actors currently loaded in the local game,
/// and spawns local actors for entities that have no local reference.
/// Disabled entities let go of their actors and have their refs hidden.
/// </summary>
internal partial class CellActorSyncSystem : QuerySystem<RefIdComponent, LocalSyncedComponent, MappingComponent<nint>, MetadataComponent>
{
    /// <summary>
    /// With 10, the counter values 0, 10, 20 and so on pass the check. So the first gameplay update
    /// runs a pass and the next nine are skipped. The counter only advances while the gameplay
    /// level check holds.
    /// </summary>
    const ulong TickInterval = 10;
    ulong tickCounter;

    readonly OblivionMpEventBus _eventBus;
    readonly ILogger _logger;
    readonly DynamicFormRegistry _dynamicFormRegistry;
    readonly ClientOwnershipManager _clientOwnership;

    /// <summary>
    /// Rebuilt each pass from enabled entities whose ref is nonzero and not server-assigned, then
    /// handed to cell discovery.
    /// </summary>
    readonly HashSet<uint> _refIdsWithEntities = [];
    /// <summary>
    /// Net ids visited in the current pass; pruning of the other sets keys off this.
    /// </summary>
    readonly HashSet<NetworkId> _entitiesSeen = [];

    /// <summary>
    /// Net ids already warned about a missing actor, so the warning is logged once until an actor
    /// is found or the entity leaves the query.
    /// </summary>
    readonly HashSet<NetworkId> _missingActorWarned = [];

    /// <summary>
    /// Net ids that already had a bring request, so it is not repeated on every pass while the
    /// actor is still missing.
    /// </summary>
    readonly HashSet<NetworkId> _entitiesBrought = [];

    /// <summary>
    /// Net ids whose ref was disabled. An id is removed when the entity is enabled again, so a
    /// later disable hides the ref once more.
    /// </summary>
    readonly HashSet<NetworkId> _entitiesHidden = [];

    /// <summary>
    /// Built once and reused by the three RemoveWhere calls that run after each pass.
    /// </summary>
    readonly Predicate<NetworkId> _notSeen;

    public CellActorSyncSystem(
        OblivionMpEventBus eventBus,
        ILogger logger,
        TesUeRegistry tesUeRegistry,
        OblivionMpEntityActorState entityActorState,
        DynamicFormRegistry dynamicFormRegistry,
        CellDiscoveryManager cellDiscovery,
        ClientOwnershipManager clientOwnership
        )
    {
        _eventBus = eventBus;
        _logger = logger;
        _tesUeRegistry = tesUeRegistry;
        _entityActorState = entityActorState;
        _dynamicFormRegistry = dynamicFormRegistry;
        _cellDiscovery = cellDiscovery;
        _clientOwnership = clientOwnership;
        // Reads the set when called, so it reflects the pass that has just finished.
        _notSeen = netId => !_entitiesSeen.Contains(netId);
    }

    protected override void OnUpdate()
    {
        if (!_eventBus.IsGameplayLevel)
        {
            return;
        }

        if (tickCounter++ % TickInterval != 0)
        {
            return;
        }

        // Both sets describe only the current pass, so they are emptied before the query refills
        // them.
        _refIdsWithEntities.Clear();
        _entitiesSeen.Clear();

        Query.ForEachEntity((ref RefIdComponent refIdComp, ref LocalSyncedComponent localSyncedComp, ref MappingComponent<nint> mappingComp, ref MetadataComponent metadataComp, Entity entity) =>
        {
                _entitiesSeen.Add(metadataComp.NetId);

                bool isDisabled = IsDisabled(entity);

                // Zero and server-assigned refs are left out; only refs that can name a local game
                // object are reported.
                if (refIdComp.RefId != 0 && !OblivionRefIds.IsServerAssigned(refIdComp.RefId) && !isDisabled)
                {
                    _refIdsWithEntities.Add(refIdComp.RefId);
                }

                // The early return also skips removal from the hidden set, which keeps HideRef
                // from acting again on later passes.
                if (isDisabled)
                {
                    LetGoOfActor(entity, ref localSyncedComp, in metadataComp);
                    HideRef(refIdComp.RefId, metadataComp.NetId);
                    return;
                }

                // Enabled entities are forgotten here, so a future disable hides the ref again.
                _entitiesHidden.Remove(metadataComp.NetId);

                if (!localSyncedComp.IsSynced)
                {
                    // Until the entity's cell is discovered, entity refIds could refer to any object we don't know about.
                    if (!IsCellDiscovered(entity))
                    {
                        return;
                    }

                    uint refId = refIdComp.RefId;

                    // Entities without a local ref, or with a server-assigned one, need a local actor spawned for them.
                    if (refId == 0 || OblivionRefIds.IsServerAssigned(refId))
                    {
                        Materialize(entity, ref localSyncedComp, ref mappingComp, in metadataComp);
                        return;
                    }

                    // A result of 0 means no loaded actor answers to this ref.
                    nint owner = _tesUeRegistry.FindOwner(refId);
                    if (owner == 0)
                    {
                        // Add returns false when the id is already present, so each entity warns
                        // only once.
                        if (_missingActorWarned.Add(metadataComp.NetId))
                        {
                            _logger.LogWarning(
                                "No actor found for entity {NetId} with RefId {RefId:X}. Cannot sync entity.",
                                metadataComp.NetId,
                                refId
                            );
                        }

                        // Actors leaving through a door that another client owns are not brought over.
                        if (!IsLeavingThroughDoor(entity, in metadataComp) && _entitiesBrought.Add(metadataComp.NetId))
                        {
                            BringRef(entity, refId);
                        }
                        return;
                    }

                    // Once an actor is found, the flags reset, so a later loss warns and brings
                    // the ref again.
                    _missingActorWarned.Remove(metadataComp.NetId);
                    _entitiesBrought.Remove(metadataComp.NetId);

                    if (entity.HasComponent<TransformComponent>())
                    {
                        entity.GetComponent<TransformComponent>().ClearApiFlag();
                    }

                    // Set replaces the mapping component. SetLocalRefId only writes when a
                    // LocalRefIdComponent exists.
                    entity.Set(new MappingComponent<nint>(owner));
                    SetLocalRefId(entity, refId);
                    localSyncedComp.IsSynced = true;

                    // The actor belongs to the game world, so it is attached without taking ownership.
                    _entityActorState.SetEntityActor(entity, owner, refId, false);

                    _logger.LogDebug(
                        "Mapped networked entity {NetId} to local actor for refId={RefId:X}.",
                        metadataComp.NetId,
                        refId
                    );

                    return;
                }

                // Already synced: check whether the ref now belongs to a different actor.
                uint cachedRefId = refIdComp.RefId != 0 && !OblivionRefIds.IsServerAssigned(refIdComp.RefId) ? refIdComp.RefId : GetLocalRefId(entity);
                if (cachedRefId == 0)
                {
                    return;
                }

                nint mappedOwner = _tesUeRegistry.FindOwner(cachedRefId);
                // A result of 0 means the actor is not loaded, so the current mapping is kept. The
                // same pointer means nothing changed.
                if (mappedOwner == 0 || mappedOwner == mappingComp.GameObject)
                {
                    return;
                }

                // Detach the previous actor before remapping.
                _entityActorState.ClearEntityActor(entity);
                entity.Set(new MappingComponent<nint>(mappedOwner));
                SetLocalRefId(entity, cachedRefId);

                _entityActorState.SetEntityActor(entity, mappedOwner, cachedRefId, false);

                _logger.LogInformation(
                    "Entity {NetId} refId={RefId:X} was paired to a new actor, remapped.",
                    metadataComp.NetId,
                    cachedRefId
                );


            });

        // Entities that left the query are forgotten, so these sets do not grow with ids that no
        // longer exist.
        _missingActorWarned.RemoveWhere(_notSeen);
        _entitiesBrought.RemoveWhere(_notSeen);
        _entitiesHidden.RemoveWhere(_notSeen);

        _cellDiscovery.NotifyUnmappedActors(_refIdsWithEntities);
    }

    /// <summary>
    /// Pending and Despawned return before IsSynced is cleared. Attached and Spawned end with
    /// IsSynced false, so a re-enabled entity goes back through the unsynced path.
    /// </summary>
    private void LetGoOfActor(Entity entity, ref LocalSyncedComponent localSyncedComp, in MetadataComponent metadataComp)
    {
        OblivionMpEntityActorState.StatusKind status = _entityActorState.GetEntityStatus(entity);

        switch (status)
        {
            case OblivionMpEntityActorState.StatusKind.Pending:
            case OblivionMpEntityActorState.StatusKind.Despawned:
                return;

            case OblivionMpEntityActorState.StatusKind.Attached:
                _entityActorState.ClearEntityActor(entity);
                // The pointer is zeroed so the entity no longer refers to the released actor.
                entity.Set(new MappingComponent<nint>(IntPtr.Zero));
                break;

            case OblivionMpEntityActorState.StatusKind.Spawned:
                // Actors spawned for an entity are despawned when it is disabled.
                _entityActorState.DespawnActorForExistingEntity(entity, ref entity.GetComponent<LocalRefIdComponent>());
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(status), status, "Unhandled entity actor status.");
        }

        localSyncedComp.IsSynced = false;
        _logger.LogInformation("Entity {NetId} is disabled, let go of its actor", metadataComp.NetId);
    }

    /// <summary>
    /// Called on every pass for each disabled entity; the hidden set limits the work to once per
    /// disable.
    /// </summary>
    private void HideRef(uint refId, NetworkId netId)
    {
        // Skip missing or server-assigned refs, and entities already hidden.
        if (refId == 0 || OblivionRefIds.IsServerAssigned(refId) || !_entitiesHidden.Add(netId))
        {
            return;
        }

        _logger.LogDebug("Entity {NetId} is disabled, hiding its ref {RefId:X}", netId, refId);

        _entityActorState.DisableRef(refId);
    }

    // Entities set as disabled are removed from game world and should be ignored.
    private static bool IsDisabled(Entity entity)
    {
        // An entity with no PresenceComponent counts as enabled.
        return entity.TryGetComponent<PresenceComponent>(out PresenceComponent presenceComp) && presenceComp.IsDisabled;
    }

    private void BringRef(Entity entity, uint refId)
    {
        bool hasPosition = entity.TryGetComponent<TransformComponent>(out TransformComponent transformComp);
        // Without a transform, the default vector is sent with hasPosition false.
        _entityActorState.BringRef(refId, hasPosition ? transformComp.Position : default, hasPosition);
    }

    private bool IsLeavingThroughDoor(Entity entity, in MetadataComponent metadataComp)
    {
        // All three conditions must hold: a door follow component, a Left result, and an entity
        // that this client does not own.
        return entity.TryGetComponent<DoorFollowComponent>(out DoorFollowComponent doorFollowComp)
            && doorFollowComp.Result == DoorFollowResult.Left
            && !_clientOwnership.OwnsEntity(metadataComp);
    }

    /// <summary>
    /// Reached only for unsynced entities whose ref is zero or server-assigned. The entity's actor
    /// status picks between reusing or spawning, waiting, or marking it synced.
    /// </summary>
    private void Materialize(Entity entity, ref LocalSyncedComponent localSyncedComp, ref MappingComponent<nint> mappingComp, in MetadataComponent metadataComp)
    {
        OblivionMpEntityActorState.StatusKind status = _entityActorState.GetEntityStatus(entity);

        switch (status)
        {
            case OblivionMpEntityActorState.StatusKind.Despawned:
                // A kept actor is reused instead of spawning a new one.
                if (TryTakeBackKeptActor(entity, ref localSyncedComp, in metadataComp))
                {
                    return;
                }

                StartMaterialization(entity, in metadataComp);
                break;

            // A spawn is already under way, so nothing is started twice.
            case OblivionMpEntityActorState.StatusKind.Pending:
                break;

            case OblivionMpEntityActorState.StatusKind.Attached:
            case OblivionMpEntityActorState.StatusKind.Spawned:
                // Wait until the actor is mapped before marking the entity synced.
                if (mappingComp.GameObject == 0)
                {
                    break;
                }

                localSyncedComp.IsSynced = true;
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(status), status, "Unhandled entity actor status.");
        }
    }

    private bool TryTakeBackKeptActor(Entity entity, ref LocalSyncedComponent localSyncedComp, in MetadataComponent metadataComp)
    {
        // Summoned entities only take back a kept actor on the owning client.
        if (entity.HasComponent<SummonedByComponent>() && !_clientOwnership.OwnsEntity(metadataComp))
        {
            return false;
        }

        uint entityRefId = entity.GetComponent<RefIdComponent>().RefId;
        // The lookup is keyed by the entity's own RefId; a return of 0 means no actor was kept for
        // it.
        uint keptRefId = _entityActorState.TakeKeptRefId(entityRefId);
        if (keptRefId == 0)
        {
            return false;
        }

        nint owner = _tesUeRegistry.FindOwner(keptRefId);
        // The kept ref no longer has a loaded actor, so the caller falls back to spawning a new
        // one.
        if (owner == 0)
        {
            _logger.LogWarning(
                "Entity {NetId} had its actor refId={RefId:X} kept, but it has no pawn any more, materializing a new one.",
                metadataComp.NetId,
                keptRefId
            );

            return false;
        }

        // Unlike the world actors mapped in OnUpdate, the kept actor is attached with the last
        // argument true.
        _entityActorState.SetEntityActor(entity, owner, keptRefId, true);
        entity.Set(new MappingComponent<nint>(owner));
        SetLocalRefId(entity, keptRefId);
        localSyncedComp.IsSynced = true;

        _logger.LogInformation(
            "Entity {NetId} took back its kept actor refId={RefId:X} instead of materializing a new one.",
            metadataComp.NetId,
            keptRefId
        );

        return true;
    }

    private void StartMaterialization(Entity entity, in MetadataComponent metadataComp)
    {
        NetworkFormId netFormId = entity.GetComponent<BaseIdComponent>().BaseId;

        // Materializing returns with the status still Despawned, so the lookup is retried on a
        // later pass. Nothing here changes the status after FormEntityNotFound either, so that
        // error repeats on later passes.
        DynamicFormLookupResult lookup = _dynamicFormRegistry.TryGetLocalFormId(netFormId, out uint formId);
        switch (lookup)
        {
            case DynamicFormLookupResult.Materializing:
                // The form is still being created; try again on a later tick.
                return;

            case DynamicFormLookupResult.FormEntityNotFound:
                _logger.LogError("No form entity {NetworkFormId} here, not materializing entity {NetId}.", netFormId, metadataComp.NetId);
                return;

            case DynamicFormLookupResult.Materialized:
                break;

            default:
                throw new ArgumentOutOfRangeException(nameof(lookup), lookup, "Unhandled dynamic form lookup result.");
        }

        // Taken by ref, so clearing the flag below changes the stored component.
        ref TransformComponent transformComp = ref entity.GetComponent<TransformComponent>();
        // Entities without a LevelComponent spawn at level 0.
        ushort level = entity.TryGetComponent<LevelComponent>(out LevelComponent levelComp) ? levelComp.Level : (ushort)0;

        // Entities without a stack count spawn a single instance.
        int count = entity.TryGetComponent<StackCountComponent>(out StackCountComponent countComp) ? countComp.Count : 1;

        _entityActorState.StartSpawnEntityActor(entity, formId, count, transformComp.Position, transformComp.Rotation, level);

        transformComp.ClearApiFlag();
    }

    private static uint GetLocalRefId(Entity entity)
    {
        // A missing component yields 0, which makes the remap check in OnUpdate return early.
        return entity.HasComponent<LocalRefIdComponent>() ?
            entity.GetComponent<LocalRefIdComponent>().RefId :
            0;
    }

    private static void SetLocalRefId(Entity entity, uint refId)
    {
        // Without the component, the ref id is not stored anywhere.
        if (entity.HasComponent<LocalRefIdComponent>())
        {
            entity.GetComponent<LocalRefIdComponent>().RefId = refId;
        }
    }

    private static bool IsCellDiscovered(Entity entity)
    {
        // An entity without a scope is treated as undiscovered, so it waits in OnUpdate.
        if (!entity.HasComponent<InScopeComponent>())
        {
            return false;
        }

        Entity scopeEntity = entity.GetComponent<InScopeComponent>().ScopeEntity;
        // A default entity means no scope was assigned; the cell also needs a discovery component
        // with IsDiscovered set.
        return scopeEntity != default
            && scopeEntity.HasComponent<CellDiscoveryComponent>()
            && scopeEntity.GetComponent<CellDiscoveryComponent>().IsDiscovered;
    }
}
