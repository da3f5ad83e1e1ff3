/*
 * Lets code call the LoadOrder plugin-list helpers directly on a World value. Each extension
 * method turns the World into an EntityHandle with EntityHandle.Of and forwards to the matching
 * LoadOrderAccessors method. As a result, every mutation keeps the Mirrors gate that lives there.
 * The methods that change the list carry a Changes attribute naming LoadOrder.Field.Plugins, and
 * the read-only ones carry none. PluginsCount is declared inside an extension block, so it is a
 * property and not a method.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class LoadOrderOnWorld
{
    public static NativeList<NativeString256>.ReadOnly GetPlugins(this in World shape)
    {
        // A new handle is built from the World on every call, and none is kept.
        var handle = EntityHandle.Of(in shape);
        return LoadOrderAccessors.GetPlugins(in handle);
    }

    [Changes("LoadOrder.Field.Plugins")]
    public static void SetPlugins(this in World shape, in NativeList<NativeString256> value)
    {
        var handle = EntityHandle.Of(in shape);
        LoadOrderAccessors.SetPlugins(in handle, in value);
    }

    public static NativeString256 GetPlugins(this in World shape, int index)
    {
        var handle = EntityHandle.Of(in shape);
        return LoadOrderAccessors.GetPlugins(in handle, index);
    }

    [Changes("LoadOrder.Field.Plugins")]
    public static void SetPlugins(this in World shape, int index, in NativeString256 value)
    {
        var handle = EntityHandle.Of(in shape);
        LoadOrderAccessors.SetPlugins(in handle, index, in value);
    }

    public static bool ContainsPlugins(this in World shape, in NativeString256 value)
    {
        var handle = EntityHandle.Of(in shape);
        return LoadOrderAccessors.ContainsPlugins(in handle, in value);
    }

    [Changes("LoadOrder.Field.Plugins")]
    public static void AddPlugins(this in World shape, in NativeString256 value)
    {
        var handle = EntityHandle.Of(in shape);
        LoadOrderAccessors.AddPlugins(in handle, in value);
    }

    [Changes("LoadOrder.Field.Plugins")]
    public static void InsertPlugins(this in World shape, int index, in NativeString256 value)
    {
        var handle = EntityHandle.Of(in shape);
        LoadOrderAccessors.InsertPlugins(in handle, index, in value);
    }

    /// <summary>
    /// Passes back exactly what LoadOrderAccessors.RemoveAtPlugins returns. That includes its
    /// default value when the Mirrors check fails and nothing was removed.
    /// </summary>
    [Changes("LoadOrder.Field.Plugins")]
    public static NativeString256 RemoveAtPlugins(this in World shape, int index)
    {
        var handle = EntityHandle.Of(in shape);
        return LoadOrderAccessors.RemoveAtPlugins(in handle, index);
    }

    [Changes("LoadOrder.Field.Plugins")]
    public static void ClearPlugins(this in World shape)
    {
        var handle = EntityHandle.Of(in shape);
        LoadOrderAccessors.ClearPlugins(in handle);
    }

    /// <summary>
    /// This C# extension-member block adds a read-only PluginsCount property to World, read as
    /// world.PluginsCount.
    /// </summary>
    extension(in World shape)
    {
        public int PluginsCount
        {
            get
            {
                var handle = EntityHandle.Of(in shape);
                return LoadOrderAccessors.PluginsCount(in handle);
            }
        }
    }

}
