/*
 * Gives code that holds an EntityHandle a keyed view over the uint-to-ItemValue dictionary stored
 * in that entity's ItemValuesComponent. ItemValuesMixinValues is a thin stack-only wrapper, and
 * each of its members passes its handle to a matching static method in ItemValuesMixinAccessors.
 * Those methods look up the component on every call instead of caching it. Reads go straight to
 * the component, while each write first asks handle.Mirrors about the Values field and does
 * nothing when the answer is false. Components exposes the one-component set this mixin needs.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Mixin access to the item values of entities that have ItemValuesComponent.
/// </summary>
public readonly ref struct ItemValuesMixinValues
{
    /// <summary>
    /// The only state held. Because the struct is a readonly ref struct it cannot outlive the stack
    /// frame, and each call fetches the component again through this handle, so a view sees changes
    /// made through any other path.
    /// </summary>
    private readonly EntityHandle _handle;

    public ItemValuesMixinValues(in EntityHandle handle) => _handle = handle;

    public NativeDictionary<uint, ItemValue, UIntHash>.ReadOnly Get()
    {
        return ItemValuesMixinAccessors.GetValues(in _handle);
    }

    /// <summary>
    /// Replaces the whole dictionary through the component, but is skipped silently when Mirrors
    /// refuses the Values field, so the caller gets no sign that nothing changed.
    /// </summary>
    public void Set(in NativeDictionary<uint, ItemValue, UIntHash> value)
    {
        ItemValuesMixinAccessors.SetValues(in _handle, in value);
    }

    /// <summary>
    /// A single-key read with no Mirrors gate; what happens for a missing key is up to the
    /// component's GetValues, whereas TryGetValue reports absence through its bool.
    /// </summary>
    public ItemValue Get(in uint key)
    {
        return ItemValuesMixinAccessors.GetValues(in _handle, in key);
    }

    public void Set(in uint key, in ItemValue value)
    {
        ItemValuesMixinAccessors.SetValues(in _handle, in key, in value);
    }

    public bool ContainsKey(in uint key)
    {
        return ItemValuesMixinAccessors.ContainsValuesKey(in _handle, in key);
    }

    public bool Contains(in uint key, in ItemValue value)
    {
        return ItemValuesMixinAccessors.ContainsValues(in _handle, in key, in value);
    }

    public bool TryGetValue(in uint key, out ItemValue value)
    {
        return ItemValuesMixinAccessors.TryGetValuesValue(in _handle, in key, out value);
    }

    /// <summary>
    /// False comes back both when the component's AddValues returns false and when Mirrors refuses
    /// the write, so false alone does not say which of the two happened.
    /// </summary>
    public bool Add(in uint key, in ItemValue value)
    {
        return ItemValuesMixinAccessors.AddValues(in _handle, in key, in value);
    }

    public void Clear()
    {
        ItemValuesMixinAccessors.ClearValues(in _handle);
    }

    /// <summary>
    /// As with Add, false can mean a refused write as well as whatever false means from the
    /// component's RemoveValues.
    /// </summary>
    public bool Remove(in uint key)
    {
        return ItemValuesMixinAccessors.RemoveValues(in _handle, in key);
    }

    /// <summary>
    /// Read from the component on every access, so a copy of it taken earlier goes stale after Add,
    /// Remove or Clear.
    /// </summary>
    public int Count => ItemValuesMixinAccessors.ValuesCount(in _handle);
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class ItemValuesMixinAccessors
{
    public static bool Has(in EntityHandle handle)
    {
        return handle.HasComponent<ItemValuesComponent>();
    }

    public static NativeDictionary<uint, ItemValue, UIntHash>.ReadOnly GetValues(scoped in EntityHandle handle)
    {
        return handle.GetComponent<ItemValuesComponent>().GetValues();
    }

    public static void SetValues(scoped in EntityHandle handle, in NativeDictionary<uint, ItemValue, UIntHash> value)
    {
        // This gate is shared by every mutating accessor in this class: Mirrors is asked about
        // ItemValuesComponent.Fields.Values with the dictionary type, and a false answer ends the
        // call before GetComponent is reached.
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values)) return;
        handle.GetComponent<ItemValuesComponent>().SetValues(in value);
    }

    public static ItemValue GetValues(scoped in EntityHandle handle, in uint key)
    {
        return handle.GetComponent<ItemValuesComponent>().GetValues(in key);
    }

    public static void SetValues(scoped in EntityHandle handle, in uint key, in ItemValue value)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values)) return;
        handle.GetComponent<ItemValuesComponent>().SetValues(in key, in value);
    }

    public static bool ContainsValuesKey(scoped in EntityHandle handle, in uint key)
    {
        return handle.GetComponent<ItemValuesComponent>().ContainsValuesKey(in key);
    }

    public static bool ContainsValues(scoped in EntityHandle handle, in uint key, in ItemValue value)
    {
        return handle.GetComponent<ItemValuesComponent>().ContainsValues(in key, in value);
    }

    public static bool TryGetValuesValue(scoped in EntityHandle handle, in uint key, out ItemValue value)
    {
        return handle.GetComponent<ItemValuesComponent>().TryGetValuesValue(in key, out value);
    }

    public static bool AddValues(scoped in EntityHandle handle, in uint key, in ItemValue value)
    {
        // A refused write returns false here, the same shape as a failure from AddValues itself.
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values)) return false;
        return handle.GetComponent<ItemValuesComponent>().AddValues(in key, in value);
    }

    public static void ClearValues(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values)) return;
        handle.GetComponent<ItemValuesComponent>().ClearValues();
    }

    public static bool RemoveValues(scoped in EntityHandle handle, in uint key)
    {
        if (!handle.Mirrors<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(ItemValuesComponent.Fields.Values)) return false;
        return handle.GetComponent<ItemValuesComponent>().RemoveValues(in key);
    }

    /// <summary>
    /// Like all reads here, the count skips the Mirrors check.
    /// </summary>
    public static int ValuesCount(scoped in EntityHandle handle)
    {
        return handle.GetComponent<ItemValuesComponent>().ValuesCount;
    }

    /// <summary>
    /// Built once when the class is initialised and shared by all callers; it lists only
    /// ItemValuesComponent.
    /// </summary>
    public static ComponentSet Components { get; } = ComponentSet.Of<ItemValuesComponent>();
}
