using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Attributes;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    /// <summary>
    /// Exposes the accessors for the Inventory archetype.
    /// </summary>
    public interface IInventory
    {
        /// <summary>
        /// Gets the number of elements currently in the list.
        /// </summary>
        int ItemsCount { get; }

        /// <summary>
        /// Gets the <see cref="InventoryEntry" /> value at the specified index.
        /// </summary>
        /// <param name="index">Zero-based index of the element to retrieve.</param>
        InventoryEntry GetItems(int index);

        /// <summary>
        /// Appends a <see cref="InventoryEntry" /> value to the end of the list. If the underlying capacity is insufficient, the backing storage is grown automatically.
        /// </summary>
        /// <param name="value">The value to append.</param>
        void AddItems(in InventoryEntry value);

        /// <summary>
        /// Inserts a <see cref="InventoryEntry" /> value at the specified index, shifting subsequent elements to the right.
        /// </summary>
        /// <param name="index">Zero-based index at which to insert the value.</param>
        /// <param name="value">The value to insert.</param>
        void InsertItems(int index, in InventoryEntry value);

        /// <summary>
        /// Removes the element at the specified index and returns its value. Subsequent elements are shifted left to fill the gap.
        /// </summary>
        /// <param name="index">Zero-based index of the element to remove.</param>
        /// <returns>The value of the element that was removed.</returns>
        InventoryEntry RemoveAtItems(int index);
    }
}
