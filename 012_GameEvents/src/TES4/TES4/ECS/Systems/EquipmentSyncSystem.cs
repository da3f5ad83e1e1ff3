/*
 * Each frame during a gameplay level, copies equipment both ways between the replicated
 * EquipmentComponent and the game-side LocalEquipmentComponent of mapped entities. Network items
 * are first translated into local form IDs and written to the local component. The base query
 * update then runs. Local items are then translated back into network form IDs and written to the
 * replicated component. Translation goes through the dynamic form registry, and any item whose
 * form cannot be resolved is logged and dropped instead of failing the whole list.
 */
using System;
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Data;
using OblivionMpCSharpMod.ECS.Registry;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using OblivionMpCSharpMod.Interop.Systems;
using BraviLor.Native.Container;
using OblivionMpCSharpMod.ECS.Values;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Syncs equipment to/from OblivionMP and Game.
/// </summary>
internal class EquipmentSyncSystem
    (OblivionMpEventBus eventBus, IComponentFieldMappingRegistry mappingRegistry, DynamicFormRegistry dynamicFormRegistry, ILogger logger)
    : NativeQuerySystem<MetadataComponent, MappingComponent<nint>, EquipmentComponent, LocalEquipmentComponent>(logger)
{
    /// <summary>
    /// Scratch buffers shared by every entity in both passes; each is cleared before an entity's
    /// list is built, so a list never carries items from the entity before it.
    /// </summary>
    NativeList<InventoryEntry> _networkedItems = [];
    NativeList<LocalInventoryEntry> _localItems = [];

    protected override void OnUpdateGroup()
    {
        // Outside a gameplay level the whole group update is skipped, so neither sync direction
        // runs.
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }

    protected override void OnUpdate()
    {
        // The inbound pass runs before the base update and the outbound pass after it, so the
        // outbound pass reads the local component only after the base update has run.
        SyncNetworkedToLocal();
        base.OnUpdate();
        SyncLocalToNetworked();
    }


    private void SyncNetworkedToLocal()
    {
        Query.ForEachEntity((ref metaComp, ref mapComp, ref equipCompNetwork, ref localEquip, entity) =>
        {
            // Skips only when syncing to the game is refused and the local side already holds
            // items; with an empty local list the network items are still written.
            if (!mappingRegistry.CanSyncToGame<EquipmentComponent>(entity, out _) && localEquip.ItemsCount != 0)
                return;

            _localItems.Clear();
            for (int i = 0; i < equipCompNetwork.ItemsCount; i++)
            {
                var networkEntry = equipCompNetwork.GetItems(i);
                if (TryResolveIncomingItem(in networkEntry, out var localEntry))
                    _localItems.Add(localEntry);
            }
            // Replaces the whole local list, so items that failed to resolve disappear from local
            // equipment instead of keeping stale entries.
            localEquip.SetItems(in _localItems);

            // If the poison form cannot be resolved, the local poison keeps its previous value.
            if (TryResolveIncomingFormId(equipCompNetwork.CurrentPoison, out var poisonLocalFormId, "the applied poison"))
                localEquip.CurrentPoison = new FormId(poisonLocalFormId);
        });
    }

    private void SyncLocalToNetworked()
    {
        Query.ForEachEntity((ref metaComp, ref mapComp, ref equipCompNetwork, ref localEquip, entity) =>
        {
            // Entities with no native game object have no game-side state to publish.
            if (mapComp.GameObject == nint.Zero)
                return;

            if (!mappingRegistry.CanLoadFromGame<EquipmentComponent>(entity, out _))
                return;

            _networkedItems.Clear();
            for (int i = 0; i < localEquip.ItemsCount; i++)
            {
                var localEntry = localEquip.GetItem(i);
                if (TryPrepareOutgoingItem(in localEntry, out var networkEntry))
                    _networkedItems.Add(networkEntry);
            }
            // The network list is rebuilt from scratch each frame, so unresolvable local items are
            // left out of it.
            equipCompNetwork.SetItems(ref _networkedItems);

            // A zero poison is sent as is without a registry lookup, so clearing the poison
            // replicates; a failed translation leaves the previous network value.
            if ((uint)localEquip.CurrentPoison == 0)
                equipCompNetwork.CurrentPoison = (NetworkFormId)localEquip.CurrentPoison;
            else if (TryPrepareOutgoingFormId((uint)localEquip.CurrentPoison, out var poisonNetworkFormId, "the applied poison"))
                equipCompNetwork.CurrentPoison = poisonNetworkFormId;
        });
    }


    bool TryResolveIncomingItem(in InventoryEntry entry, out LocalInventoryEntry localEntry)
    {
        // The plain fields are copied before the form lookup so the out value is always set, even
        // when the method returns false and the caller drops the entry.
        localEntry = new LocalInventoryEntry
        {
            Count = entry.Count,
            Worn = entry.Worn,
            Health = entry.Health,
            Charge = entry.Charge
        };
        if (!TryResolveIncomingFormId(entry.FormId, out var localFormId, "an inventory item"))
            return false;
        localEntry.FormId = localFormId;
        return true;
    }

    bool TryPrepareOutgoingItem(in LocalInventoryEntry localEntry, out InventoryEntry entry)
    {
        entry = new InventoryEntry
        {
            Count = localEntry.Count,
            Worn = localEntry.Worn,
            Health = localEntry.Health,
            Charge = localEntry.Charge
        };
        // A zero local form ID is dropped silently, without the error log a failed lookup
        // produces.
        if (localEntry.FormId == 0)
            return false;
        if (!TryPrepareOutgoingFormId(localEntry.FormId, out var formId, "an inventory item"))
            return false;
        entry.FormId = formId;
        return true;
    }

    /// <summary>
    /// Resolves a replicated form ID into this client's local form ID space.
    /// </summary>
    bool TryResolveIncomingFormId(NetworkFormId networkFormId, out uint localFormId, string what)
    {
        var lookup = dynamicFormRegistry.TryGetLocalFormId(networkFormId, out localFormId);
        switch (lookup)
        {
            // Only this result gives a usable ID. Materializing is logged at debug level and
            // FormEntityNotFound as an error, and both drop the item. Any other enum value throws.
            case DynamicFormLookupResult.Materialized:
                return true;
            case DynamicFormLookupResult.Materializing:
                logger.LogDebug("Dynamic form {NetworkFormId} is still being materialized here, dropping {What}", networkFormId, what);
                return false;
            case DynamicFormLookupResult.FormEntityNotFound:
                logger.LogError("No form entity {NetworkFormId} here, dropping {What}", networkFormId, what);
                return false;
            default:
                throw new ArgumentOutOfRangeException(nameof(lookup), lookup, "Unhandled dynamic form lookup result");
        }
    }

    /// <summary>
    /// Converts a local form ID into a replicated form ID.
    /// </summary>
    bool TryPrepareOutgoingFormId(uint localFormId, out NetworkFormId networkFormId, string what)
    {
        // The lookup's out value is passed straight through; on failure the ID is logged in
        // 8-digit hex and the caller drops the item.
        if (!dynamicFormRegistry.TryGetFormNetId(localFormId, out networkFormId))
        {
            logger.LogError(
                "Dynamic form {FormId:X8} has no form entity yet, dropping {What}",
                localFormId, what);
            return false;
        }
        return true;
    }
}
