/*
 * Presents the durability and charge floats of a dropped-item component as a typed view on an
 * entity. The struct holds just the handle, and ItemExtraDataAccessors reads and writes both
 * floats. The backing component type is DroppedItemExtraDataComponent, not a type named after the
 * struct, and the Field descriptors point at that component.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(DroppedItemExtraDataComponent))]
public readonly struct ItemExtraData : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This is the only state, and each copy of the struct refers to the same entity.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// The setter passes the value on as given, with no range check here.
    /// </summary>
    public float Durability
    {
        get => ItemExtraDataAccessors.GetDurability(in _handle);
        set => ItemExtraDataAccessors.SetDurability(in _handle, value);
    }

    public float Charge
    {
        get => ItemExtraDataAccessors.GetCharge(in _handle);
        set => ItemExtraDataAccessors.SetCharge(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ItemExtraData(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        // The init accessor lets query code assign the readonly handle within an object
        // initializer.
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => ItemExtraDataAccessors.Components;

    /// <summary>
    /// Keep returns a copy bound to the same entity.
    /// </summary>
    public ItemExtraData Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(ItemExtraDataAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(ItemExtraDataAccessors.Components, handler);

    public static class Field
    {
        public static Shape<ItemExtraData> All { get; } =
            Shape.Of<ItemExtraData, DroppedItemExtraDataComponent>();
        /// <summary>
        /// Built from DroppedItemExtraDataComponent.Fields.Durability, so it matches the Durability
        /// property's accessor field.
        /// </summary>
        public static Value<ItemExtraData, float> Durability { get; } =
            Value.Of<ItemExtraData, DroppedItemExtraDataComponent, float>(DroppedItemExtraDataComponent.Fields.Durability);
        public static Value<ItemExtraData, float> Charge { get; } =
            Value.Of<ItemExtraData, DroppedItemExtraDataComponent, float>(DroppedItemExtraDataComponent.Fields.Charge);
    }
}
