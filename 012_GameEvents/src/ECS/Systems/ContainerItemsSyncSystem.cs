/*
 * Converts each container's replicated item list into a list of local item entries, translating
 * network form IDs through the dynamic form registry. Runs only on gameplay levels. For each
 * matching entity it refills one shared buffer from the entity's ContainerItemsComponent and hands
 * it to the LocalContainerItemsComponent. Items whose form cannot be resolved yet are left out.
 * For example, a container with three items, one of them still materializing, ends up with two
 * local entries.
 */
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Registry;
using OblivionMpCSharpMod.ECS.Values;
using OblivionMpCSharpMod.Interop.Systems;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;

namespace OblivionMpCSharpMod.ECS.Systems;

internal class ContainerItemsSyncSystem : NativeQuerySystem<MetadataComponent, LocalRefIdComponent, LocalContainerItemsComponent>
{
    private OblivionMpEventBus _eventBus;
    private DynamicFormRegistry _dynamicFormRegistry;
    private ILogger _logger;

    // Reused across containers and frames to avoid allocations.
    private NativeList<LocalInventoryEntry> _localItems = [];
    public ContainerItemsSyncSystem(OblivionMpEventBus eventBus, DynamicFormRegistry dynamicFormRegistry, ILogger logger) : base(logger) =>
        (_eventBus, _dynamicFormRegistry, _logger) = (eventBus, dynamicFormRegistry, logger);
    protected override void OnUpdateGroup()
    {
        // Outside gameplay levels no container is processed, so local item lists keep whatever
        // they last held.
        if (_eventBus.IsGameplayLevel)
        {
            base.OnUpdateGroup();
        }
    }

    protected override void OnUpdate()
    {
        Query.ForEachEntity((ref MetadataComponent _, ref LocalRefIdComponent _, ref LocalContainerItemsComponent local, Entity entity) =>
        {
            // ContainerItemsComponent is not one of the query's component types, so it is fetched
            // from the entity by reference instead of being passed into the lambda.
            ref ContainerItemsComponent items = ref entity.GetComponent<ContainerItemsComponent>();
            // The buffer is shared by every entity in the loop. Without this Clear, one
            // container's entries would carry over into the next container's list.
            _localItems.Clear();

            for (int i = 0; i < items.ItemsCount; i++)
            {
                // Items whose form can't be resolved locally are dropped.
                if (TryResolveItem(items.GetItems(i), out LocalInventoryEntry localEntry))
                {
                    _localItems.Add(localEntry);
                }
            }

            // Each entity gets a list holding only the resolved items, in their original order.
            local.SetItems(_localItems);
        });

        // The inherited update runs only after every matching entity's local items have been set
        // this frame.
        base.OnUpdate();
    }

    // Translates the network form ID of an item into this client's local form ID.
    private bool TryResolveItem(in InventoryEntry entry, out LocalInventoryEntry localEntry)
    {
        // Count, Worn, Health and Charge are copied before the lookup, so the out value is filled
        // even when resolution fails. Only FormId is left at its default.
        localEntry = new LocalInventoryEntry
        {
            Count = entry.Count,
            Worn = entry.Worn,
            Health = entry.Health,
            Charge = entry.Charge
        };

        // On success, localFormId is this client's ID for the item's network form ID.
        DynamicFormLookupResult lookup = _dynamicFormRegistry.TryGetLocalFormId(entry.FormId, out uint localFormId);
        switch (lookup)
        {
            case DynamicFormLookupResult.Materialized:
                localEntry.FormId = localFormId;
                return true;

            // This case is expected to be temporary, so it is logged only at debug level. The item
            // can appear on a later frame once its form is materialized.
            case DynamicFormLookupResult.Materializing:
                _logger.LogDebug("Dynamic form {NetworkFormId} is still being materialized here, dropping a container item", entry.FormId);
                return false;

            // There is no form entity for this ID, so it is treated as an error, but the rest of
            // the container is still processed.
            case DynamicFormLookupResult.FormEntityNotFound:
                _logger.LogError("No form entity {NetworkFormId} here, dropping a container item", entry.FormId);
                return false;

            // Any enum value not handled above throws, instead of silently dropping or keeping the
            // item.
            default:
                throw new ArgumentOutOfRangeException(nameof(lookup), lookup, "Unhandled dynamic form lookup result");
        }
    }
}
