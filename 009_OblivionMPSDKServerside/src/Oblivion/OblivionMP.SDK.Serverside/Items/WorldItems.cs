using System;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.Items;

/// Taking items off the ground back into an inventory.
internal sealed class WorldItems
{
    private readonly IEntities _entities;
    private readonly Inventories _inventories;

    public WorldItems(IEntities entities, Inventories inventories)
    {
        _entities = entities;
        _inventories = inventories;
    }

    public bool TryFind(uint refId, out DroppedItem item)
    {
        foreach (var entity in _entities.Query<DroppedItem>())
        {
            if (entity.RefId != refId || entity.IsDisabled)
            {
                continue;
            }

            item = entity;
            return true;
        }

        item = default;
        return false;
    }

    /// Takes up to count off the stack, all of it for a non-positive count,
    /// and gives it to the inventory. Returns what was actually taken.
    public int Take<T>(DroppedItem item, int count, T to)
        where T : struct, IInventory
    {
        var taken = count <= 0 ? item.StackSize : Math.Min(count, item.StackSize);
        _inventories.Add(to, new InventoryEntry(item.BaseId, taken, 0)
        {
            Health = item.Durability,
            Charge = item.Charge,
        });

        if (taken < item.StackSize)
        {
            item.StackSize -= taken;
        }
        else
        {
            Remove(item);
        }

        return taken;
    }

    /// Takes an item the way a vendor hands one over: an amount this item's
    /// stack cannot cover is no match at all, not one taken part way, so a
    /// reply built against a stack that has since shrunk changes nothing.
    public bool TryTake<T>(DroppedItem item, in ItemStackData stack, T to) where T : struct, IInventory
    {
        if (stack.Count <= 0 || item.BaseId != stack.BaseId || item.StackSize < stack.Count)
        {
            return false;
        }

        Take(item, stack.Count, to);
        return true;
    }

    private void Remove(DroppedItem item)
    {
        // A server-assigned ref is deleted outright, any other ref is kept
        // and disabled instead.
        if (OblivionRefIds.IsServerAssigned(item.RefId))
        {
            _entities.Delete(ref item);
        }
        else
        {
            item.IsDisabled = true;
        }
    }
}
