/*
 * Wraps SkillAttributesComponent's single collection, a NativeDictionary that maps byte keys to
 * float values using ByteHash, as a per-entity view whose only state is the handle. Each method
 * forwards that handle, and any key or value, to a static call on SkillAttributesAccessors.
 * Callers can read a ReadOnly view, replace the whole dictionary, or get, set, add, remove and
 * test entries by key; the mutating methods carry a Changes tag naming Field.Attribute. Unlike the
 * other mixins here, it is declared ToGameOnly rather than Both.
 */
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using static BraviLor.Relay.Common.Oblivion.ECS.Components.SkillAttributesComponent.Fields;
using static BraviLor.SDK.Attributes.Replication;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
/**
 * TES4IplstObject::_customAttrs bounded attribute key-value sidecar.
 */
[ArchetypeMixin(ToGameOnly), ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SkillAttributesComponent)), ExplicitCollection("Attribute")]
public readonly struct SkillAttributes : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// Only state; the dictionary lives in the component reached through this handle.
    /// </summary>
    private readonly EntityHandle _handle;

    public static class Field
    {
        public static Shape<SkillAttributes> All { get; }
            = Shape.Of<SkillAttributes, BraviLor.Relay.Common.Oblivion.ECS.Components.SkillAttributesComponent>();

        /// <summary>
        /// Collection.Of is given the dictionary type together with a factory that wraps a handle
        /// in SkillAttributesAttribute, the same pattern ScriptVariables uses for its list.
        /// </summary>
        public static Collection<SkillAttributes, SkillAttributesAttribute> Attribute { get; }
            = Collection.Of<SkillAttributes, BraviLor.Relay.Common.Oblivion.ECS.Components.SkillAttributesComponent, NativeDictionary<byte, float, ByteHash>, SkillAttributesAttribute>(
        BraviLor.Relay.Common.Oblivion.ECS.Components.SkillAttributesComponent.Fields.Attribute, new CollectionAccess<SkillAttributesAttribute>((in EntityHandle handle) => new SkillAttributesAttribute(in handle)));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public SkillAttributes(EntityHandle handle) => _handle = handle;
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => SkillAttributesAccessors.Components;

    public SkillAttributes Keep() => this;

    /// <summary>
    /// Whole-collection read returns the ReadOnly view; edits go through the tagged methods.
    /// </summary>
    public NativeDictionary<byte, float, ByteHash>.ReadOnly GetAttribute()
        => SkillAttributesAccessors.GetAttribute(in _handle);

    [Changes("SkillAttributes.Field.Attribute")]
    public void SetAttribute(in NativeDictionary<byte, float, ByteHash> value)
        => SkillAttributesAccessors.SetAttribute(in _handle, in value);

    /// <summary>
    /// Returns the float directly, with no flag for whether the key was present;
    /// TryGetAttributeValue below reports that through its bool.
    /// </summary>
    public float GetAttribute(in byte key)
        => SkillAttributesAccessors.GetAttribute(in _handle, in key);

    [Changes("SkillAttributes.Field.Attribute")]
    public void SetAttribute(in byte key, in float value)
        => SkillAttributesAccessors.SetAttribute(in _handle, in key, in value);

    public bool ContainsAttributeKey(in byte key)
        => SkillAttributesAccessors.ContainsAttributeKey(in _handle, in key);

    /// <summary>
    /// Tests a key together with its value, unlike ContainsAttributeKey, which tests the key alone.
    /// </summary>
    public bool ContainsAttribute(in byte key, in float value)
        => SkillAttributesAccessors.ContainsAttribute(in _handle, in key, in value);

    public bool TryGetAttributeValue(in byte key, out float value)
        => SkillAttributesAccessors.TryGetAttributeValue(in _handle, in key, out value);

    /// <summary>
    /// Returns a bool, unlike SetAttribute, which returns nothing.
    /// </summary>
    [Changes("SkillAttributes.Field.Attribute")]
    public bool AddAttribute(in byte key, in float value)
        => SkillAttributesAccessors.AddAttribute(in _handle, in key, in value);

    [Changes("SkillAttributes.Field.Attribute")]
    public void ClearAttribute()
        => SkillAttributesAccessors.ClearAttribute(in _handle);

    /// <summary>
    /// The bool result comes straight from the accessor's RemoveAttribute.
    /// </summary>
    [Changes("SkillAttributes.Field.Attribute")]
    public bool RemoveAttribute(in byte key)
        => SkillAttributesAccessors.RemoveAttribute(in _handle, in key);

    /// <summary>
    /// Read through the accessor on each access.
    /// </summary>
    public int AttributeCount
        => SkillAttributesAccessors.AttributeCount(in _handle);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(SkillAttributesAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(SkillAttributesAccessors.Components, handler);
}
