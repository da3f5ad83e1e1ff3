/*
 * Gives typed access to one entity's container-template data: five scalar values and a list of
 * base container items. The struct stores nothing but an entity handle. Every property getter and
 * setter, and every collection method, passes that handle by in-reference to
 * ContainerTemplateMixinAccessors. So the data lives outside the struct, and two copies with equal
 * handles reach the same state. The static Field class exposes the same values and the item list
 * as descriptors built from the component's field identifiers. ObserveCreated and ObserveDeleted
 * register handlers against the same component set that queries use.
 */
using System;
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.SDK;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using global::BraviLor.Native.Container;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Mixin for handling specific <see cref="Archetypes.Core.ContainerTemplate"/> capabilities.
/// </summary>
[ArchetypeMixin(Replication.ToEcsOnly)]
[ExplicitCollection("Items")]
[ExplicitComponent(typeof(ContainerTemplateComponent))]
public readonly struct ContainerTemplateMixin : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This is the only instance state. Because it is readonly, only the constructor or the init
    /// accessor of IArchetypeQueryable.Handle can set it.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Holds descriptors that name this mixin's data without needing an instance. Each one pairs
    /// the mixin type with ContainerTemplateComponent and one of that component's field
    /// identifiers.
    /// </summary>
    public static class Field
    {
        #region Shape

        /// <summary>
        /// Shape covering the whole component, built from the mixin and component types alone.
        /// </summary>
        public static Shape<ContainerTemplateMixin> All { get; } =
            Shape.Of<ContainerTemplateMixin, ContainerTemplateComponent>();

        #endregion

        #region Values

        /// <summary>
        /// Each Value's type argument must match the type of the property with the same name; for
        /// IsOwnedByMerchant that is bool.
        /// </summary>
        public static Value<ContainerTemplateMixin, bool> IsOwnedByMerchant { get; } =
            Value.Of<ContainerTemplateMixin, ContainerTemplateComponent, bool>(
                ContainerTemplateComponent.Fields.IsOwnedByMerchant);

        /// <summary>
        /// Descriptor for Respawns. The Changes attribute on the Respawns setter refers to it by
        /// its Field path.
        /// </summary>
        public static Value<ContainerTemplateMixin, bool> Respawns { get; } =
            Value.Of<ContainerTemplateMixin, ContainerTemplateComponent, bool>(
                ContainerTemplateComponent.Fields.Respawns);

        /// <summary>
        /// Descriptor for IsRollPending, bound to the component field of the same name.
        /// </summary>
        public static Value<ContainerTemplateMixin, bool> IsRollPending { get; } =
            Value.Of<ContainerTemplateMixin, ContainerTemplateComponent, bool>(
                ContainerTemplateComponent.Fields.IsRollPending);

        /// <summary>
        /// MerchantRefId is carried as an unsigned 32-bit value, matching the uint property.
        /// </summary>
        public static Value<ContainerTemplateMixin, uint> MerchantRefId { get; } =
            Value.Of<ContainerTemplateMixin, ContainerTemplateComponent, uint>(
                ContainerTemplateComponent.Fields.MerchantRefId);

        /// <summary>
        /// BarterGold is a signed int both here and in the property, so its type allows negative
        /// values.
        /// </summary>
        public static Value<ContainerTemplateMixin, int> BarterGold { get; } =
            Value.Of<ContainerTemplateMixin, ContainerTemplateComponent, int>(
                ContainerTemplateComponent.Fields.BarterGold);

        #endregion

        #region Collections

        /// <summary>
        /// The list is stored in the component as NativeList&lt;BaseContainerItem&gt;. The lambda
        /// builds a ContainerTemplateMixinItems wrapper from the entity handle alone, passed by
        /// in-reference.
        /// </summary>
        public static Collection<ContainerTemplateMixin, ContainerTemplateMixinItems> Items { get; } =
            Collection.Of<ContainerTemplateMixin, ContainerTemplateComponent, NativeList<BaseContainerItem>, ContainerTemplateMixinItems>(
                ContainerTemplateComponent.Fields.Items,
                new CollectionAccess<ContainerTemplateMixinItems>(
                    (in EntityHandle handle) => new ContainerTemplateMixinItems(in handle)));

        #endregion
    }

    #region Constructor

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public ContainerTemplateMixin(EntityHandle handle)
    {
        // Copies the handle in without checking that the entity has the component.
        _handle = handle;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The init accessor lets an object initializer set the readonly handle, so an instance can be
    /// set up without calling the constructor.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

    /// <inheritdoc />
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// Component set read from the accessors class. ObserveCreated and ObserveDeleted register
    /// against this same set.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => ContainerTemplateMixinAccessors.Components;

    /// <summary>
    /// Each property forwards to a Get/Set accessor pair. The string in the Changes attribute must
    /// spell the Field path exactly, because the compiler does not check a string when a Field
    /// member is renamed.
    /// </summary>
    public bool IsOwnedByMerchant { get => ContainerTemplateMixinAccessors.GetIsOwnedByMerchant(in _handle); [Changes("ContainerTemplateMixin.Field.IsOwnedByMerchant")] set => ContainerTemplateMixinAccessors.SetIsOwnedByMerchant(in _handle, value); }

    /// <summary>
    /// The setter writes straight through on every assignment; the struct caches nothing.
    /// </summary>
    public bool Respawns { get => ContainerTemplateMixinAccessors.GetRespawns(in _handle); [Changes("ContainerTemplateMixin.Field.Respawns")] set => ContainerTemplateMixinAccessors.SetRespawns(in _handle, value); }

    /// <summary>
    /// IsRollPending reads and writes through its own accessor pair, separately from the other
    /// flags.
    /// </summary>
    public bool IsRollPending { get => ContainerTemplateMixinAccessors.GetIsRollPending(in _handle); [Changes("ContainerTemplateMixin.Field.IsRollPending")] set => ContainerTemplateMixinAccessors.SetIsRollPending(in _handle, value); }

    /// <summary>
    /// MerchantRefId is passed through the same way, and this struct checks no range.
    /// </summary>
    public uint MerchantRefId { get => ContainerTemplateMixinAccessors.GetMerchantRefId(in _handle); [Changes("ContainerTemplateMixin.Field.MerchantRefId")] set => ContainerTemplateMixinAccessors.SetMerchantRefId(in _handle, value); }

    /// <summary>
    /// BarterGold passes the int unchanged to the setter, so a negative or overflowed value reaches
    /// the accessor as it is.
    /// </summary>
    public int BarterGold { get => ContainerTemplateMixinAccessors.GetBarterGold(in _handle); [Changes("ContainerTemplateMixin.Field.BarterGold")] set => ContainerTemplateMixinAccessors.SetBarterGold(in _handle, value); }

    #endregion

    #region Conversion Methods

    /// <summary>
    /// Returns a copy of this struct, which carries the same handle and so refers to the same
    /// entity.
    /// </summary>
    public ContainerTemplateMixin Keep() => this;

    #endregion

    #region Collections Methods

    /// <summary>
    /// Gets the values.
    /// </summary>
    /// <param name="index">Index</param>
    public BaseContainerItem GetItems(int index) => ContainerTemplateMixinAccessors.GetItems(in _handle, index);

    /// <summary>
    /// Sets the values.
    /// </summary>
    /// <param name="index">Index</param>
    /// <param name="value">Value</param>
    [Changes("ContainerTemplateMixin.Field.Items")]
    public void SetItems(int index, in BaseContainerItem value) => ContainerTemplateMixinAccessors.SetItems(in _handle, index, in value);

    /// <summary>
    /// Checks whether the collection contains the element.
    /// </summary>
    /// <param name="value">Value</param>
    public bool ContainsItems(in BaseContainerItem value) => ContainerTemplateMixinAccessors.ContainsItems(in _handle, in value);

    /// <summary>
    /// Adds the element to the collection.
    /// </summary>
    /// <param name="value">Value</param>
    [Changes("ContainerTemplateMixin.Field.Items")]
    public void AddItems(in BaseContainerItem value) => ContainerTemplateMixinAccessors.AddItems(in _handle, in value);

    /// <summary>
    /// Inserts the element in the collection at the specified index.
    /// </summary>
    /// <param name="index">Index</param>
    /// <param name="value">Value</param>
    [Changes("ContainerTemplateMixin.Field.Items")]
    public void InsertItems(int index, in BaseContainerItem value) => ContainerTemplateMixinAccessors.InsertItems(in _handle, index, in value);

    /// <summary>
    /// Removes the element from the collection.
    /// </summary>
    /// <param name="index">Index</param>
    [Changes("ContainerTemplateMixin.Field.Items")]
    public BaseContainerItem RemoveAtItems(int index) => ContainerTemplateMixinAccessors.RemoveAtItems(in _handle, index);

    /// <summary>
    /// Clears the collection.
    /// </summary>
    [Changes("ContainerTemplateMixin.Field.Items")]
    public void ClearItems() => ContainerTemplateMixinAccessors.ClearItems(in _handle);

    /// <summary>
    /// Gets the amount of elements in the collection.
    /// </summary>
    public int ItemsCount => ContainerTemplateMixinAccessors.ItemsCount(in _handle);

    /// <summary>
    /// Gets the values.
    /// </summary>
    public NativeList<BaseContainerItem>.ReadOnly GetItems() => ContainerTemplateMixinAccessors.GetItems(in _handle);

    /// <summary>
    /// Sets the values.
    /// </summary>
    /// <param name="value">Value</param>
    [Changes("ContainerTemplateMixin.Field.Items")]
    public void SetItems(in NativeList<BaseContainerItem> value) => ContainerTemplateMixinAccessors.SetItems(in _handle, in value);

    #endregion

    #region Event Methods

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is created.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(ContainerTemplateMixinAccessors.Components, handler);

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is deleted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(ContainerTemplateMixinAccessors.Components, handler);

    #endregion
}
