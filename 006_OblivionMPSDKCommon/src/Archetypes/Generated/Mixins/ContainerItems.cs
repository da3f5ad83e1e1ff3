/*
 * Exposes the list of InventoryEntry values in a container entity's ContainerItemsComponent
 * through collection methods that each forward to ContainerItemsAccessors with the stored handle.
 * Reads return either a read-only view of the whole NativeList or one entry by index. Every
 * mutating member carries a Changes attribute naming ContainerItems.Field.Items. The struct also
 * implements IInventory, routing that interface's add and insert calls to its own public methods.
 * Field supplies All for the component and Items as a collection descriptor, and the Observe
 * methods register create and delete handlers under the component set the struct reports.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent))]
[ExplicitCollection("Items")]
public readonly struct ContainerItems : IArchetypeMixin, IInventory
{

    public static class Field
    {

        public static Shape<ContainerItems> All { get; }

            = Shape.Of<ContainerItems, BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent>();

        /// <summary>
        /// The CollectionAccess lambda builds a ContainerItemsItems from whatever entity handle it
        /// receives. The descriptor therefore produces a collection view per entity instead of
        /// holding a list.
        /// </summary>
        public static Collection<ContainerItems, ContainerItemsItems> Items { get; }

            = Collection.Of<ContainerItems, BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>, ContainerItemsItems>(BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent.Fields.Items, new CollectionAccess<ContainerItemsItems>((in EntityHandle handle) => new ContainerItemsItems(in handle)));
    }

    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ContainerItems(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => ContainerItemsAccessors.Components;

    public ContainerItems Keep() => this;

    /// <summary>
    /// Returns a ReadOnly view of the NativeList. Changes go through the members marked with
    /// Changes below.
    /// </summary>
    public BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>.ReadOnly GetItems() => ContainerItemsAccessors.GetItems(_handle);

    /// <summary>
    /// This overload replaces the whole list in one call, with the list passed by in reference. The
    /// index overload below writes a single entry.
    /// </summary>
    [Changes("ContainerItems.Field.Items")]
    public void SetItems(in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry> value) => ContainerItemsAccessors.SetItems(_handle, value);

    public BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry GetItems(int index) => ContainerItemsAccessors.GetItems(_handle, index);

    [Changes("ContainerItems.Field.Items")]
    public void SetItems(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.SetItems(_handle, index, value);

    public bool ContainsItems(in BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.ContainsItems(_handle, value);

    [Changes("ContainerItems.Field.Items")]
    public void AddItems(in BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.AddItems(_handle, value);

    [Changes("ContainerItems.Field.Items")]
    public void InsertItems(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => ContainerItemsAccessors.InsertItems(_handle, index, value);

    /// <summary>
    /// Returns the InventoryEntry that the accessor reports for the removed index.
    /// </summary>
    [Changes("ContainerItems.Field.Items")]
    public BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry RemoveAtItems(int index) => ContainerItemsAccessors.RemoveAtItems(_handle, index);

    [Changes("ContainerItems.Field.Items")]
    public void ClearItems() => ContainerItemsAccessors.ClearItems(_handle);

    public int ItemsCount => ContainerItemsAccessors.ItemsCount(_handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(
        ContainerItemsAccessors.Components,
        handler
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(
        ContainerItemsAccessors.Components,
        handler
    );

    /// <summary>
    /// The explicit IInventory members call the public methods, so interface callers reach the same
    /// accessor calls, under the same Changes attributes, as direct callers.
    /// </summary>
    void IInventory.AddItems(in BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => AddItems(in value);

    void IInventory.InsertItems(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => InsertItems(index, in value);
}
