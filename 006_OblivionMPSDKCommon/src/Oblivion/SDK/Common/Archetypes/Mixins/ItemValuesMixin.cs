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
[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(ItemValuesComponent))]
[ExplicitCollection("Values")]
public readonly struct ItemValuesMixin : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This handle is the struct's only field.
    /// </summary>
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ItemValuesMixin(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => ItemValuesMixinAccessors.Components;

    public ItemValuesMixin Keep() => this;

    /// <summary>
    /// Returns a read-only view of the entire dictionary. Use SetValues with a dictionary to
    /// replace the whole thing.
    /// </summary>
    public NativeDictionary<uint, ItemValue, UIntHash>.ReadOnly GetValues() =>
        ItemValuesMixinAccessors.GetValues(in _handle);

    /// <summary>
    /// The string must stay equal to the path of Field.Values.
    /// </summary>
    [Changes("ItemValuesMixin.Field.Values")]
    public void SetValues(in NativeDictionary<uint, ItemValue, UIntHash> value) =>
        ItemValuesMixinAccessors.SetValues(in _handle, in value);

    /// <summary>
    /// This reads one entry by key. For a key that may be missing, TryGetValuesValue reports
    /// presence in its bool result.
    /// </summary>
    public ItemValue GetValues(in uint key) =>
        ItemValuesMixinAccessors.GetValues(in _handle, in key);

    /// <summary>
    /// This keyed overload changes one entry, while the dictionary overload above replaces every
    /// entry at once.
    /// </summary>
    [Changes("ItemValuesMixin.Field.Values")]
    public void SetValues(in uint key, in ItemValue value) =>
        ItemValuesMixinAccessors.SetValues(in _handle, in key, in value);

    public bool ContainsValuesKey(in uint key) =>
        ItemValuesMixinAccessors.ContainsValuesKey(in _handle, in key);

    /// <summary>
    /// This checks the key and the ItemValue together, while ContainsValuesKey checks only the key.
    /// </summary>
    public bool ContainsValues(in uint key, in ItemValue value) =>
        ItemValuesMixinAccessors.ContainsValues(in _handle, in key, in value);

    public bool TryGetValuesValue(in uint key, out ItemValue value) =>
        ItemValuesMixinAccessors.TryGetValuesValue(in _handle, in key, out value);

    [Changes("ItemValuesMixin.Field.Values")]
    public bool AddValues(in uint key, in ItemValue value) =>
        ItemValuesMixinAccessors.AddValues(in _handle, in key, in value);

    [Changes("ItemValuesMixin.Field.Values")]
    public void ClearValues() =>
        ItemValuesMixinAccessors.ClearValues(in _handle);

    /// <summary>
    /// The result is the accessor's bool, and the method carries the Changes tag.
    /// </summary>
    [Changes("ItemValuesMixin.Field.Values")]
    public bool RemoveValues(in uint key) =>
        ItemValuesMixinAccessors.RemoveValues(in _handle, in key);

    /// <summary>
    /// ValuesCount is fetched from the accessor on each read.
    /// </summary>
    public int ValuesCount => ItemValuesMixinAccessors.ValuesCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(ItemValuesMixinAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(ItemValuesMixinAccessors.Components, handler);

    public static class Field
    {
        public static Shape<ItemValuesMixin> All { get; } =
            Shape.Of<ItemValuesMixin, ItemValuesComponent>();
        /// <summary>
        /// The lambda creates an ItemValuesMixinValues view from a handle, and the Collection uses
        /// it to reach each entity's dictionary.
        /// </summary>
        public static Collection<ItemValuesMixin, ItemValuesMixinValues> Values { get; } =
            Collection.Of<ItemValuesMixin, ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>, ItemValuesMixinValues>(ItemValuesComponent.Fields.Values, (in EntityHandle handle) => new ItemValuesMixinValues(handle));
    }
}
