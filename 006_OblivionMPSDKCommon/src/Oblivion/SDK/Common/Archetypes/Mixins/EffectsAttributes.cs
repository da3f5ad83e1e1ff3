#pragma warning disable 108

using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(EffectsAttributesComponent))]
[ExplicitCollection("Attribute")]
public readonly struct EffectsAttributes : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public EffectsAttributes(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => EffectsAttributesAccessors.Components;

    public EffectsAttributes Keep() => this;

    /// <summary>
    /// Returns a read-only view of the whole dictionary. Use the keyed overload below to read one
    /// entry.
    /// </summary>
    public NativeDictionary<byte, float, ByteHash>.ReadOnly GetAttribute() =>
        EffectsAttributesAccessors.GetAttribute(in _handle);

    /// <summary>
    /// The string must match the path of Field.Attribute. Renaming either one without the other
    /// breaks the link.
    /// </summary>
    [Changes("EffectsAttributes.Field.Attribute")]
    public void SetAttribute(in NativeDictionary<byte, float, ByteHash> value) =>
        EffectsAttributesAccessors.SetAttribute(in _handle, in value);

    /// <summary>
    /// This overload reads a single entry. Unlike TryGetAttributeValue, it gives no result that
    /// shows whether the key was present.
    /// </summary>
    public float GetAttribute(in byte key) =>
        EffectsAttributesAccessors.GetAttribute(in _handle, in key);

    [Changes("EffectsAttributes.Field.Attribute")]
    public void SetAttribute(in byte key, in float value) =>
        EffectsAttributesAccessors.SetAttribute(in _handle, in key, in value);

    public bool ContainsAttributeKey(in byte key) =>
        EffectsAttributesAccessors.ContainsAttributeKey(in _handle, in key);

    /// <summary>
    /// This tests for the key and value as a pair, whereas ContainsAttributeKey tests the key
    /// alone.
    /// </summary>
    public bool ContainsAttribute(in byte key, in float value) =>
        EffectsAttributesAccessors.ContainsAttribute(in _handle, in key, in value);

    /// <summary>
    /// This is the way to read an entry that may be missing. Check the bool before you use value.
    /// </summary>
    public bool TryGetAttributeValue(in byte key, out float value) =>
        EffectsAttributesAccessors.TryGetAttributeValue(in _handle, in key, out value);

    [Changes("EffectsAttributes.Field.Attribute")]
    public bool AddAttribute(in byte key, in float value) =>
        EffectsAttributesAccessors.AddAttribute(in _handle, in key, in value);

    [Changes("EffectsAttributes.Field.Attribute")]
    public void ClearAttribute() =>
        EffectsAttributesAccessors.ClearAttribute(in _handle);

    [Changes("EffectsAttributes.Field.Attribute")]
    public bool RemoveAttribute(in byte key) =>
        EffectsAttributesAccessors.RemoveAttribute(in _handle, in key);

    /// <summary>
    /// This property is computed by the accessor on every read and is not cached.
    /// </summary>
    public int AttributeCount => EffectsAttributesAccessors.AttributeCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(EffectsAttributesAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(EffectsAttributesAccessors.Components, handler);

    public static class Field
    {
        public static Shape<EffectsAttributes> All { get; } =
            Shape.Of<EffectsAttributes, EffectsAttributesComponent>();
        /// <summary>
        /// The lambda builds an EffectsAttributesAttribute view from a handle. The Collection calls
        /// it whenever it needs a per-entity view of the dictionary.
        /// </summary>
        public static Collection<EffectsAttributes, EffectsAttributesAttribute> Attribute { get; } =
            Collection.Of<EffectsAttributes, EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>, EffectsAttributesAttribute>(EffectsAttributesComponent.Fields.Attribute, (in EntityHandle handle) => new EffectsAttributesAttribute(handle));
    }
}
