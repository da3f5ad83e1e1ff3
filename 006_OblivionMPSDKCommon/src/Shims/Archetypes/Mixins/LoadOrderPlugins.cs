/*
 * Wraps one EntityHandle in a readonly ref struct that offers list-style members over the entity's
 * LoadOrder plugins. Each member forwards in one line to the matching LoadOrderAccessors helper,
 * so mutations stay behind the Mirrors gate. Because it is a ref struct, it can live only on the
 * stack and cannot be a field of an ordinary class.
 */
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

public readonly ref struct LoadOrderPlugins(in EntityHandle handle)
{
    /// <summary>
    /// The handle is captured once at construction, and every member reuses it.
    /// </summary>
    private readonly EntityHandle _handle = handle;

    public NativeList<NativeString256>.ReadOnly Get() => LoadOrderAccessors.GetPlugins(in _handle);
    public void Set(in NativeList<NativeString256> value) => LoadOrderAccessors.SetPlugins(in _handle, in value);

    public NativeString256 Get(int index) => LoadOrderAccessors.GetPlugins(in _handle, index);
    public void Set(int index, in NativeString256 value) => LoadOrderAccessors.SetPlugins(in _handle, index, in value);
    public bool Contains(in NativeString256 value) => LoadOrderAccessors.ContainsPlugins(in _handle, in value);
    public void Add(in NativeString256 value) => LoadOrderAccessors.AddPlugins(in _handle, in value);
    public void Insert(int index, in NativeString256 value) => LoadOrderAccessors.InsertPlugins(in _handle, index, in value);
    public NativeString256 RemoveAt(int index) => LoadOrderAccessors.RemoveAtPlugins(in _handle, index);
    public void Clear() => LoadOrderAccessors.ClearPlugins(in _handle);
    public int Count => LoadOrderAccessors.PluginsCount(in _handle);
}
