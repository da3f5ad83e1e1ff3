using OblivionMp.Sdk.Common.Archetypes.Mixins;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;

namespace OblivionMp.Sdk.Serverside.Items;

// Moves items between entities' inventories.
//
// Stacking merges onto an identical stack already in the destination.
public sealed class Inventories
{
    // Moves an identified stack between two inventory entities, reporting whether it left `from`.
    public bool TryMove<TFrom, TTo>(TFrom from, TTo to, in ItemStackData stack)
        where TFrom : struct, IInventory
        where TTo : struct, IInventory
    {
        if (!TryTake(from, in stack))
            return false;

        Add(to, new InventoryEntry(stack.BaseId, stack.Count)
        {
            Health = stack.Durability,
            Charge = stack.Charge,
        });
        return true;
    }

    // Adds an item, stacking onto an identical unworn entry already present.
    public void Add<T>(T inventory, InventoryEntry item) where T : struct, IInventory
    {
        for (var i = 0; i < inventory.ItemsCount; i++)
        {
            var entry = inventory.GetItems(i);
            if (entry.FormId != item.FormId
                || entry.Health != item.Health
                || entry.Charge != item.Charge
                || entry.Worn != 0)
            {
                continue;
            }

            entry.Count += item.Count;
            inventory.RemoveAtItems(i);
            inventory.InsertItems(i, ref entry);
            return;
        }

        inventory.AddItems(ref item);
    }

    // Takes a stack out, unworn copies first then worn, reporting whether the whole stack was
    // found. Takes nothing when too few are carried.
    public bool TryTake<T>(T inventory, in ItemStackData stack) where T : struct, IInventory
    {
        var carried = 0;
        for (var i = 0; i < inventory.ItemsCount; i++)
        {
            var entry = inventory.GetItems(i);
            if (IsStack(entry, stack))
                carried += inventory.GetItems(i).Count;
        }

        if (carried < stack.Count)
            return false;

        var left = TakeFromEntries(inventory, stack, stack.Count, worn: false);
        TakeFromEntries(inventory, stack, left, worn: true);
        return true;
    }

    // How many unworn items an identified stack has.
    public int CountCarried<T>(T inventory, in ItemStackData stack) where T : struct, IInventory
    {
        var count = 0;
        for (var i = 0; i < inventory.ItemsCount; i++)
        {
            var entry = inventory.GetItems(i);
            if (entry.Worn != 0 || !IsStack(entry, stack)) continue;
            count += entry.Count;
        }
        return count;
    }

    // Takes `count` off the entries already in `inventory` matching an identified stack,
    // returning what is left unfound, removing emptied entries and putting back what remains.
    private static int TakeFromEntries<T>(T inventory, in ItemStackData stack, int count, bool worn)
        where T : struct, IInventory
    {
        for (var i = inventory.ItemsCount - 1; i >= 0 && count > 0; i--)
        {
            var entry = inventory.GetItems(i);
            if (!IsStack(entry, stack) || (entry.Worn != 0) != worn) continue;

            var taken = Math.Min(count, entry.Count);
            count -= taken;
            inventory.RemoveAtItems(i);
            if (taken != entry.Count)
            {
                entry.Count -= taken;
                inventory.InsertItems(i, ref entry);
            }
        }
        return count;
    }

    // What an inventory entry stacks as: the item it is, and the health or charge it carries.
    // Two entries of one form that differ stack apart.
    private static bool IsStack(InventoryEntry entry, in ItemStackData stack) =>
        entry.FormId == stack.BaseId
        && entry.Health == stack.Durability
        && entry.Charge == stack.Charge;
}
