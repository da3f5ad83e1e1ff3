/*
 * Accessors for the Attribute dictionary inside EffectsAttributesComponent, keyed by byte with
 * float values, plus a ref-struct view bound to one entity handle. Reads go straight through
 * GetComponent to the component's own dictionary methods. Every mutating call first asks
 * handle.Mirrors about the Attribute field and does nothing when it answers false.
 * Whole-dictionary sets, single-key sets, adds, removes and clears share that one gate, while
 * reads, lookups and Count are never gated. EffectsAttributesAttribute forwards each member to
 * these statics with its stored handle.
 */
using System.ComponentModel;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class EffectsAttributesAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<EffectsAttributesComponent>();

    /// <summary>
    /// Returns the component's read-only dictionary view, so callers cannot change entries through
    /// it; changes have to go through the gated setters below.
    /// </summary>
    public static NativeDictionary<byte, float, ByteHash>.ReadOnly GetAttribute(scoped in EntityHandle handle)
        => handle.GetComponent<EffectsAttributesComponent>().GetAttribute();
    /// <summary>
    /// When Mirrors rejects the Attribute field the call returns before touching the component,
    /// leaving the old dictionary in place with no error.
    /// </summary>
    public static void SetAttribute(scoped in EntityHandle handle, in NativeDictionary<byte, float, ByteHash> value)
    {
        if (!handle.Mirrors<EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>>(EffectsAttributesComponent.Fields.Attribute)) return;
        handle.GetComponent<EffectsAttributesComponent>().SetAttribute(value);
    }

    public static float GetAttribute(scoped in EntityHandle handle, in byte key)
        => handle.GetComponent<EffectsAttributesComponent>().GetAttribute(key);
    public static void SetAttribute(scoped in EntityHandle handle, in byte key, in float value)
    {
        if (!handle.Mirrors<EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>>(EffectsAttributesComponent.Fields.Attribute)) return;
        handle.GetComponent<EffectsAttributesComponent>().SetAttribute(key, value);
    }

    public static bool ContainsAttributeKey(scoped in EntityHandle handle, in byte key)
        => handle.GetComponent<EffectsAttributesComponent>().ContainsAttributeKey(key);
    public static bool ContainsAttribute(scoped in EntityHandle handle, in byte key, in float value)
        => handle.GetComponent<EffectsAttributesComponent>().ContainsAttribute(key, value);
    public static bool TryGetAttributeValue(scoped in EntityHandle handle, in byte key, out float value)
        => handle.GetComponent<EffectsAttributesComponent>().TryGetAttributeValue(key, out value);

    /// <summary>
    /// Returns false when Mirrors rejects the field; otherwise it returns whatever the component's
    /// AddAttribute reports, so a false result alone does not say which of the two happened.
    /// </summary>
    public static bool AddAttribute(scoped in EntityHandle handle, in byte key, in float value)
    {
        if (!handle.Mirrors<EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>>(EffectsAttributesComponent.Fields.Attribute)) return false;
        return handle.GetComponent<EffectsAttributesComponent>().AddAttribute(key, value);
    }
    public static void ClearAttribute(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>>(EffectsAttributesComponent.Fields.Attribute)) return;
        handle.GetComponent<EffectsAttributesComponent>().ClearAttribute();
    }
    /// <summary>
    /// Has the same double meaning as AddAttribute: false comes either from the Mirrors gate or
    /// from the component's RemoveAttribute.
    /// </summary>
    public static bool RemoveAttribute(scoped in EntityHandle handle, in byte key)
    {
        if (!handle.Mirrors<EffectsAttributesComponent, NativeDictionary<byte, float, ByteHash>>(EffectsAttributesComponent.Fields.Attribute)) return false;
        return handle.GetComponent<EffectsAttributesComponent>().RemoveAttribute(key);
    }
    public static int AttributeCount(scoped in EntityHandle handle)
        => handle.GetComponent<EffectsAttributesComponent>().AttributeCount;

    public static ComponentSet Components { get; } = ComponentSet.Of<EffectsAttributesComponent>();
}

/// <summary>
/// Readonly ref struct that holds one handle so the dictionary can be used through collection-style
/// calls. Being a ref struct, it cannot be boxed or stored in a class field. Each member forwards
/// to EffectsAttributesAccessors and so inherits the same Mirrors gate on writes.
/// </summary>
public readonly ref struct EffectsAttributesAttribute(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeDictionary<byte, float, ByteHash>.ReadOnly Get() => EffectsAttributesAccessors.GetAttribute(in _handle);
    public void Set(in NativeDictionary<byte, float, ByteHash> value) => EffectsAttributesAccessors.SetAttribute(in _handle, in value);
    public float Get(in byte key) => EffectsAttributesAccessors.GetAttribute(in _handle, in key);
    public void Set(in byte key, in float value) => EffectsAttributesAccessors.SetAttribute(in _handle, in key, in value);
    public bool ContainsKey(in byte key) => EffectsAttributesAccessors.ContainsAttributeKey(in _handle, in key);
    public bool Contains(in byte key, in float value) => EffectsAttributesAccessors.ContainsAttribute(in _handle, in key, in value);
    public bool TryGetValue(in byte key, out float value) => EffectsAttributesAccessors.TryGetAttributeValue(in _handle, in key, out value);
    public bool Add(in byte key, in float value) => EffectsAttributesAccessors.AddAttribute(in _handle, in key, in value);
    public void Clear() => EffectsAttributesAccessors.ClearAttribute(in _handle);
    public bool Remove(in byte key) => EffectsAttributesAccessors.RemoveAttribute(in _handle, in key);
    public int Count => EffectsAttributesAccessors.AttributeCount(in _handle);
}
