using System;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Sdk.Serverside.Items;

/// <summary>
/// Finds items lying in the world and moves them into inventories. An item
/// the server spawned is deleted once it is taken whole; any other item is
/// disabled instead.
/// </summary>
internal sealed class WorldItems(IEntities entities, Inventories inventories)
{
    public bool TryFind(uint refId, out DroppedItem item)
    {
        foreach (var candidate in entities.Query<DroppedItem>())
        {
            if (candidate.RefId != refId || candidate.IsDisabled) continue;

            item = candidate;
            return true;
        }

        item = default;
        return false;
    }

    /// <summary>
    /// Moves up to count of a world item into an inventory, keeping its
    /// durability and charge, and removes the item once its whole stack is
    /// taken. A non-positive count takes the whole stack.
    /// </summary>
    public int Take<T>(DroppedItem item, int count, T to) where T : struct, IInventory
    {
        var taken = count <= 0 ? item.StackSize : Math.Min(count, item.StackSize);
        inventories.Add(to, new InventoryEntry(item.BaseId, taken)
        {
            Health = item.Durability,
            Charge = item.Charge,
        });

        if (taken < item.StackSize)
            item.StackSize -= taken;
        else
            Remove(item);

        return taken;
    }

    /// <summary>
    /// Takes the stack the client names from a world item: the form must match
    /// and the item must hold at least that many.
    /// </summary>
    public bool TryTake<T>(DroppedItem item, in ItemStackData stack, T to) where T : struct, IInventory
    {
        if (stack.Count <= 0 || item.BaseId != stack.BaseId || item.StackSize < stack.Count)
            return false;

        Take(item, stack.Count, to);
        return true;
    }

    /// <summary>
    /// Deletes an item the server spawned; any other item is disabled.
    /// </summary>
    private void Remove(DroppedItem item)
    {
        if (OblivionRefIds.IsServerAssigned(item.RefId))
        {
            entities.Delete(ref item);
            return;
        }

        item.IsDisabled = true;
    }
}
