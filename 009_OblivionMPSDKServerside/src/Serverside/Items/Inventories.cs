/*
 * Counts, adds, takes and moves item stacks in a struct inventory, matching entries by base id,
 * health and charge. TryMove runs TryTake on the source and then Add on the target, so the target
 * gains nothing unless the whole count could be taken. TryTake checks the total before removing
 * anything and drains unworn entries before worn ones. Add merges only into unworn entries.
 */
using GameEnums = OblivionMP.SDK.Common.Enums;
using System.Runtime.CompilerServices;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;

namespace OblivionMP.SDK.Serverside.Items;

/// <summary>
/// Counts and moves stacks in a native inventory.
/// A stack is equal only when base id, remaining durability (health) and charge all match, not base id alone.
/// </summary>
public sealed class Inventories
{
    public bool TryMove<TFrom, TTo>(TFrom from, TTo to, in ItemStackData stack)
        where TFrom : struct, IInventory
        where TTo : struct, IInventory
    {
        // A failed take changes neither inventory, because TryTake removes nothing when the count
        // is short.
        if (!TryTake(from, stack)) return false;

        Add(to, new(stack.BaseId, stack.Count, 0)
        {
            Health = stack.Durability,
            Charge = stack.Charge,
        });
        return true;
    }

    /// <summary>Adds an item, topping up an identical stack already held instead of adding a duplicate entry.</summary>
    public void Add<T>(T inventory, InventoryEntry item) where T : struct, IInventory
    {
        for (int n = 0; n < inventory.ItemsCount; n++)
        {
            InventoryEntry existing = inventory.GetItems(n);
            // Worn entries are never topped up, so adding to a stack held only as a worn piece
            // creates a new unworn entry.
            if (existing.FormId != item.FormId || existing.Health != item.Health || existing.Charge != item.Charge || existing.Worn != GameEnums.WornState.NotWorn) continue;

            existing.Count += item.Count;
            inventory.RemoveAtItems(n);
            inventory.InsertItems(n, ref existing);
            return;
        }

        inventory.AddItems(ref item);
    }

    /// <summary>Removes a stack from an inventory. Worn pieces are taken last.</summary>
    public bool TryTake<T>(T inventory, in ItemStackData stack) where T : struct, IInventory
    {
        int available = 0;
        for (int n = 0; n < inventory.ItemsCount; n++)
        {
            InventoryEntry existing = inventory.GetItems(n);
            if (IsStack(existing, stack)) available += inventory.GetItems(n).Count;
        }
        // Worn and unworn matches both count toward this total, and a shortfall returns false
        // before anything is removed.
        if (available < stack.Count) return false;

        int remaining = TakeFromEntries(inventory, stack, stack.Count, worn: false);
        // Example: with 5 unworn and 1 worn matching pieces, a take of 6 removes all 5 unworn ones
        // and leaves 1 for the worn pass.
        TakeFromEntries(inventory, stack, remaining, worn: true);
        return true;
    }

    public bool Carries<T>(T inventory, FormId item) where T : struct, IInventory
    {
        for (int n = 0; n < inventory.ItemsCount; n++)
        {
            InventoryEntry entry = inventory.GetItems(n);
            // Matches on base id alone, whatever the health, charge or worn state, and skips
            // entries whose count is zero or less.
            if (entry.FormId.FormId == item && entry.Count > 0) return true;
        }
        return false;
    }

    /// <summary>The count of a stack the inventory holds, worn pieces excluded.</summary>
    public int CountCarried<T>(T inventory, in ItemStackData stack) where T : struct, IInventory
    {
        int count = 0;
        for (int n = 0; n < inventory.ItemsCount; n++)
        {
            InventoryEntry entry = inventory.GetItems(n);
            if (entry.Worn != GameEnums.WornState.NotWorn || !IsStack(entry, stack)) continue;

            count += entry.Count;
        }
        return count;
    }

    private static int TakeFromEntries<T>(T inventory, in ItemStackData stack, int count, bool worn) where T : struct, IInventory
    {
        // Walks from the end so that removing index n never shifts the entries still to be
        // visited, and stops once count reaches zero.
        for (int n = inventory.ItemsCount - 1; n >= 0 && count > 0; n--)
        {
            InventoryEntry entry = inventory.GetItems(n);
            if (!IsStack(entry, stack) || (entry.Worn != GameEnums.WornState.NotWorn) != worn) continue;

            int taken = int.Min(count, entry.Count);
            count -= taken;

            inventory.RemoveAtItems(n);
            // A partly taken entry goes back at the same index with its reduced count, while a
            // fully taken one stays removed.
            if (taken != entry.Count)
            {
                entry.Count -= taken;
                inventory.InsertItems(n, ref entry);
            }
        }
        return count;
    }

    private static bool IsStack(in InventoryEntry entry, in ItemStackData stack) => entry.FormId == stack.BaseId && entry.Health == stack.Durability && entry.Charge == stack.Charge;
}
