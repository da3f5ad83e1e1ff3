/*
 * Provides static read and mutate helpers for the plugin list held in LoadOrderComponent on an
 * entity. The reads go straight to the component: the whole list as a read-only view, a single
 * element, Contains and the count. Every mutation first calls handle.Mirrors for the Plugins field
 * and returns without doing anything when that check is false. Otherwise it calls the matching
 * list method on the component. LoadOrderOnWorld and LoadOrderPlugins route all their calls
 * through these helpers.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;
using PluginsField = BraviLor.Relay.Common.Oblivion.ECS.Components.LoadOrderComponent.Fields;
using LoadOrderComponent = BraviLor.Relay.Common.Oblivion.ECS.Components.LoadOrderComponent;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class LoadOrderAccessors
{
    public static ComponentSet Components { get; } =
        ComponentSet.Of<LoadOrderComponent>();

    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<LoadOrderComponent>();

    /// <summary>
    /// Returns the ReadOnly form of the list, not the list itself. Changes go through the
    /// Mirrors-gated methods in this class.
    /// </summary>
    public static NativeList<NativeString256>.ReadOnly GetPlugins(scoped in EntityHandle handle)
        => handle.GetComponent<LoadOrderComponent>().GetPlugins();

    public static void SetPlugins(scoped in EntityHandle handle, in NativeList<NativeString256> value)
    {
        // The check is keyed by the component type, the list type and the Plugins field id. When
        // it fails, the whole-list replacement is dropped and nothing tells the caller.
        if (!handle.Mirrors<LoadOrderComponent, NativeList<NativeString256>>(PluginsField.Plugins)) return;
        handle.GetComponent<LoadOrderComponent>().SetPlugins(in value);
    }

    public static NativeString256 GetPlugins(scoped in EntityHandle handle, int index)
        => handle.GetComponent<LoadOrderComponent>().GetPlugins(index);

    public static void SetPlugins(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<LoadOrderComponent, NativeList<NativeString256>>(PluginsField.Plugins)) return;
        handle.GetComponent<LoadOrderComponent>().SetPlugins(index, in value);
    }

    public static bool ContainsPlugins(scoped in EntityHandle handle, in NativeString256 value)
        => handle.GetComponent<LoadOrderComponent>().ContainsPlugins(in value);

    public static void AddPlugins(scoped in EntityHandle handle, in NativeString256 value)
    {
        if (!handle.Mirrors<LoadOrderComponent, NativeList<NativeString256>>(PluginsField.Plugins)) return;
        handle.GetComponent<LoadOrderComponent>().AddPlugins(in value);
    }

    public static void InsertPlugins(scoped in EntityHandle handle, int index, in NativeString256 value)
    {
        if (!handle.Mirrors<LoadOrderComponent, NativeList<NativeString256>>(PluginsField.Plugins)) return;
        handle.GetComponent<LoadOrderComponent>().InsertPlugins(index, in value);
    }

    public static NativeString256 RemoveAtPlugins(scoped in EntityHandle handle, int index)
    {
        // When the check fails, nothing is removed and default(NativeString256) is returned. A
        // caller cannot tell that result from removing an element that was itself default.
        if (!handle.Mirrors<LoadOrderComponent, NativeList<NativeString256>>(PluginsField.Plugins)) return default;
        return handle.GetComponent<LoadOrderComponent>().RemoveAtPlugins(index);
    }

    public static void ClearPlugins(scoped in EntityHandle handle)
    {
        if (!handle.Mirrors<LoadOrderComponent, NativeList<NativeString256>>(PluginsField.Plugins)) return;
        handle.GetComponent<LoadOrderComponent>().ClearPlugins();
    }

    /// <summary>
    /// The count is read without any Mirrors check, like the other reads.
    /// </summary>
    public static int PluginsCount(scoped in EntityHandle handle)
        => handle.GetComponent<LoadOrderComponent>().PluginsCount;
}
