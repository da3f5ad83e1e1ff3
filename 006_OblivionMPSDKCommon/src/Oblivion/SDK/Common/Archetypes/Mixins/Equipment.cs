#pragma warning disable 108

using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(EquipmentComponent))]
[ExplicitCollection("Items")]
public readonly struct Equipment : IInventory, IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This is the only field. Every read and write goes through the accessors by this handle.
    /// </summary>
    private readonly EntityHandle _handle;

    public NetworkFormId CurrentPoison
    {
        get => EquipmentAccessors.GetCurrentPoison(in _handle);
        set => EquipmentAccessors.SetCurrentPoison(in _handle, value);
    }

    public bool IsServerSeeded
    {
        get => EquipmentAccessors.GetIsServerSeeded(in _handle);
        set => EquipmentAccessors.SetIsServerSeeded(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Equipment(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => EquipmentAccessors.Components;

    public Equipment Keep() => this;

    /// <summary>
    /// Returns the whole list as a read-only view. The int overload below returns one entry by
    /// position.
    /// </summary>
    public NativeList<InventoryEntry>.ReadOnly GetItems() =>
        EquipmentAccessors.GetItems(in _handle);

    /// <summary>
    /// This replaces the entire list from the passed NativeList. The in modifier passes it by
    /// read-only reference, without a copy.
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public void SetItems(in NativeList<InventoryEntry> value) =>
        EquipmentAccessors.SetItems(in _handle, in value);

    /// <summary>
    /// Index is zero-based, and the accessor checks it against ItemsCount.
    /// </summary>
    public InventoryEntry GetItems(int index) =>
        EquipmentAccessors.GetItems(in _handle, index);

    [Changes("Equipment.Field.Items")]
    public void SetItems(int index, in InventoryEntry value) =>
        EquipmentAccessors.SetItems(in _handle, index, in value);

    /// <summary>
    /// This compares whole InventoryEntry values and is not a lookup by form id.
    /// </summary>
    public bool ContainsItems(in InventoryEntry value) =>
        EquipmentAccessors.ContainsItems(in _handle, in value);

    [Changes("Equipment.Field.Items")]
    public void AddItems(in InventoryEntry value) =>
        EquipmentAccessors.AddItems(in _handle, in value);

    /// <summary>
    /// This places the entry at the given index, while AddItems puts it at the end of the list.
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public void InsertItems(int index, in InventoryEntry value) =>
        EquipmentAccessors.InsertItems(in _handle, index, in value);

    /// <summary>
    /// Returns the entry it removed, so a caller can move the entry to another inventory without
    /// reading it first.
    /// </summary>
    [Changes("Equipment.Field.Items")]
    public InventoryEntry RemoveAtItems(int index) =>
        EquipmentAccessors.RemoveAtItems(in _handle, index);

    [Changes("Equipment.Field.Items")]
    public void ClearItems() =>
        EquipmentAccessors.ClearItems(in _handle);

    /// <summary>
    /// ItemsCount is read from the accessor each time.
    /// </summary>
    public int ItemsCount => EquipmentAccessors.ItemsCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(EquipmentAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(EquipmentAccessors.Components, handler);

    /// <summary>
    /// These explicit IInventory members forward to the public methods above, so both entry points
    /// share one code path and the same Changes tag.
    /// </summary>
    void IInventory.AddItems(in InventoryEntry value) => AddItems(in value);

    void IInventory.InsertItems(int index, in InventoryEntry value) => InsertItems(index, in value);

    public static class Field
    {
        public static Shape<Equipment> All { get; } =
            Shape.Of<Equipment, EquipmentComponent>();
        public static Value<Equipment, NetworkFormId> CurrentPoison { get; } =
            Value.Of<Equipment, EquipmentComponent, NetworkFormId>(EquipmentComponent.Fields.CurrentPoison);
        public static Value<Equipment, bool> IsServerSeeded { get; } =
            Value.Of<Equipment, EquipmentComponent, bool>(EquipmentComponent.Fields.IsServerSeeded);
        /// <summary>
        /// The factory lambda makes an EquipmentItems view over a given handle. The Collection uses
        /// it to reach the list on each entity.
        /// </summary>
        public static Collection<Equipment, EquipmentItems> Items { get; } =
            Collection.Of<Equipment, EquipmentComponent, NativeList<InventoryEntry>, EquipmentItems>(EquipmentComponent.Fields.Items, (in EntityHandle handle) => new EquipmentItems(handle));
    }
}
