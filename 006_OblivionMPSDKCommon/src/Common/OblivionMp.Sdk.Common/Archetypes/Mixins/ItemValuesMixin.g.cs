using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using Ixdetro.Native.Container;
namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

/// <summary>
/// Generated typed read/write extensions for entities that include
/// <c>ItemValues</c>. Setters only change the <c>Values</c> member when the
/// entity mirrors that field.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ItemValuesMixinAccessors
{
    /// <summary>True if this runtime handle's archetype provides ItemValues.</summary>
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<ItemValuesComponent>();

    public static NativeDictionary<uint, ItemValue, UIntHash>.ReadOnly GetValues(scoped in EntityHandle handle)
        => handle.GetComponent<ItemValuesComponent>().GetValues();
    public static void SetValues(scoped in EntityHandle handle, in NativeDictionary<uint, ItemValue, UIntHash> value)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values))
            return;
        handle.GetComponent<ItemValuesComponent>().SetValues(in value);
    }
    public static ItemValue GetValues(scoped in EntityHandle handle, in uint key)
        => handle.GetComponent<ItemValuesComponent>().GetValues(in key);
    public static void SetValues(scoped in EntityHandle handle, in uint key, in ItemValue value)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values))
            return;
        handle.GetComponent<ItemValuesComponent>().SetValues(in key, in value);
    }
    public static bool ContainsValuesKey(scoped in EntityHandle handle, in uint key)
        => handle.GetComponent<ItemValuesComponent>().ContainsValuesKey(in key);
    public static bool ContainsValues(scoped in EntityHandle handle, in uint key, in ItemValue value)
        => handle.GetComponent<ItemValuesComponent>().ContainsValues(in key, in value);
    public static bool TryGetValuesValue(scoped in EntityHandle handle, in uint key, out ItemValue value)
        => handle.GetComponent<ItemValuesComponent>().TryGetValuesValue(in key, out value);
    public static bool AddValues(scoped in EntityHandle handle, in uint key, in ItemValue value)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values))
            return false;
        return handle.GetComponent<ItemValuesComponent>().AddValues(in key, in value);
    }
    public static void ClearValues(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values))
            return;
        handle.GetComponent<ItemValuesComponent>().ClearValues();
    }
    public static bool RemoveValues(scoped in EntityHandle handle, in uint key)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values))
            return false;
        return handle.GetComponent<ItemValuesComponent>().RemoveValues(in key);
    }
    public static int ValuesCount(scoped in EntityHandle handle)
        => handle.GetComponent<ItemValuesComponent>().ValuesCount;
    public static ComponentSet Components { get; } = ComponentSet.Of<ItemValuesComponent>();
}

/// <summary>Per-entity member proxy for <c>Values</c>.</summary>
public readonly ref struct ItemValuesMixinValues(in EntityHandle handle)
{
    private readonly EntityHandle _handle = handle;

    public NativeDictionary<uint, ItemValue, UIntHash>.ReadOnly Get() => ItemValuesMixinAccessors.GetValues(in _handle);
    public void Set(in NativeDictionary<uint, ItemValue, UIntHash> value) => ItemValuesMixinAccessors.SetValues(in _handle, in value);
    public ItemValue Get(in uint key) => ItemValuesMixinAccessors.GetValues(in _handle, in key);
    public void Set(in uint key, in ItemValue value) => ItemValuesMixinAccessors.SetValues(in _handle, in key, in value);
    public bool ContainsKey(in uint key) => ItemValuesMixinAccessors.ContainsValuesKey(in _handle, in key);
    public bool Contains(in uint key, in ItemValue value) => ItemValuesMixinAccessors.ContainsValues(in _handle, in key, in value);
    public bool TryGetValue(in uint key, out ItemValue value) => ItemValuesMixinAccessors.TryGetValuesValue(in _handle, in key, out value);
    public bool Add(in uint key, in ItemValue value) => ItemValuesMixinAccessors.AddValues(in _handle, in key, in value);
    public void Clear() => ItemValuesMixinAccessors.ClearValues(in _handle);
    public bool Remove(in uint key) => ItemValuesMixinAccessors.RemoveValues(in _handle, in key);
    public int Count => ItemValuesMixinAccessors.ValuesCount(in _handle);
}
