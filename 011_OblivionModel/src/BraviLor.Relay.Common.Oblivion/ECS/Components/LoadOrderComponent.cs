/*
 * Holds one ordered list of plugin names as fixed-size native strings in a networked ECS
 * component, with two one-bit masks that track changes for replication. Each public setter sets
 * bit 0 of the dirty mask. It also sets bit 0 of the API mask when the current write context
 * enables automatic marking. Serialize and Deserialize carry the whole list. WriteDelta and
 * ReadDelta put a mask byte first and carry the list only when bit 0 is set. The tracking variants
 * compare the context's observed time with a per-entity timestamp in ChangeComponent, and they
 * still read stale data so the reader stays aligned.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Serialization;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Partial | SerializableMode.Delta, false)]
public struct LoadOrderComponent : IServerAuthoritative, IMappingContext<Entity>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable
{
    /// <summary>
    /// Bit 0 means the plugin list changed since the last ClearDirty. It is the only bit in use,
    /// and WriteDelta sends it as the first byte.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Bit 0 means the change is attributed to the API. ChangedFromApi and the predicate in
    /// Fields.Plugins read it.
    /// </summary>
    private byte _apiMask;
    private NativeList<NativeString256> _plugins;

    public void Init(AllocatorKind allocatorKind)
    {
        // Starts with capacity 16 from the caller's allocator, whereas SetPlugins and ReadPlugins
        // call TryCreate with the persistent allocator.
        _plugins = new(16, allocatorKind);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsPluginsDirty() => (_dirtyMask & 1) != 0;

    private void SetPluginsDirty()
    {
        _dirtyMask |= 1;
        // The API bit follows the dirty bit only when the current write context turns on automatic
        // marking. Otherwise only the dirty bit is set.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1;
        }
    }

    public NativeList<NativeString256>.ReadOnly GetPlugins() => _plugins.AsReadOnly();

    public void SetPlugins(in NativeList<NativeString256> value)
    {
        // Equal contents skip both the copy and the dirty mark. A list that was never created
        // always takes the write path, even for an empty value.
        if (!_plugins.IsCreated || !_plugins.Equals(in value))
        {
            _plugins.TryCreate(AllocatorKind.Persistent);
            _plugins.Assign(value);
            SetPluginsDirty();
        }
    }

    public int PluginsCount => _plugins.Count;

    public NativeString256 GetPlugins(int index) => _plugins[index];

    public void SetPlugins(int index, in NativeString256 value)
    {
        // The list is marked dirty only when TrySet reports success.
        if (_plugins.TrySet(index, value))
        {
            SetPluginsDirty();
        }
    }

    public bool ContainsPlugins(in NativeString256 value) => _plugins.Contains(in value);

    public void AddPlugins(in NativeString256 value)
    {
        _plugins.Add(value);
        SetPluginsDirty();
    }

    public void InsertPlugins(int index, in NativeString256 value)
    {
        _plugins.Insert(index, value);
        SetPluginsDirty();
    }

    public NativeString256 RemoveAtPlugins(int index)
    {
        NativeString256 removed = _plugins.RemoveAt(index);
        SetPluginsDirty();
        return removed;
    }

    public void ClearPlugins()
    {
        _plugins.Clear();
        SetPluginsDirty();
    }

    /// <summary>
    /// Unlike SetPlugins, this sets both bits directly regardless of the context flag. It notifies
    /// change tracking even when the value was equal.
    /// </summary>
    private void Plugins_SetFromApi(NativeList<NativeString256> value, int id)
    {
        if (!_plugins.IsCreated || !_plugins.Equals(in value))
        {
            _plugins.TryCreate(AllocatorKind.Persistent);
            _plugins.Assign(value);
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        PluginsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void PluginsNotifyChanged(int id)
    {
        IChangeTrackingStore resolver = ComponentWriteContext.Current.ConflictResolver;
        if (resolver is not null)
        {
            // Stores the context's last observed time as this entity's last plugin change. Nothing
            // is recorded when no resolver is set.
            resolver.GetChangeComponent<ChangeComponent>(id).PluginsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag()
    {
        _apiMask = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field)
    {
        // Clears one bit; for example, field 0 turns mask 1 into 0.
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Copies the dirty mask, so every field changed since ClearDirty counts as changed from
        // the API.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        // Bit 0 is the only field, so this marks every field.
        _apiMask = 1;
    }

    public void Serialize(NetDataWriter writer)
    {
        WritePlugins(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        // Reads into a thread-static buffer first. SetPlugins then replaces the list and marks it
        // dirty only when the contents differ.
        ReadPlugins(reader, ref _threadLocal0);
        SetPlugins(in _threadLocal0);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Applies the update only when the observed time is not older than the last recorded
        // change for this id.
        if (IsPluginsUpdateCurrent(id))
        {
            ReadPlugins(reader, ref _threadLocal1);
            SetPlugins(in _threadLocal1);
            PluginsNotifyChanged(id);
        }
        else
        {
            // A stale list is still read so that the reader moves past its bytes.
            ReadPlugins(reader, ref _threadLocal2);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask byte is always written, even when it is 0, because ReadDelta always consumes
        // one byte.
        writer.Put(_dirtyMask);
        if (IsPluginsDirty())
        {
            WritePlugins(writer);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        if ((reader.GetByte() & 1) != 0)
        {
            ReadPlugins(reader, ref _threadLocal3);
            SetPlugins(in _threadLocal3);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // A clear bit means WriteDelta wrote no list, so nothing more is read.
        if ((reader.GetByte() & 1) == 0)
        {
            return;
        }

        if (IsPluginsUpdateCurrent(id))
        {
            ReadPlugins(reader, ref _threadLocal4);
            SetPlugins(in _threadLocal4);
            PluginsNotifyChanged(id);
        }
        else
        {
            ReadPlugins(reader, ref _threadLocal5);
        }
    }

    private static bool IsPluginsUpdateCurrent(int id)
    {
        uint observed = ComponentWriteContext.Current.LastObservedTime;
        IChangeTrackingStore resolver = ComponentWriteContext.Current.ConflictResolver;
        // Without a resolver, lastChanged is 0 and every update counts as current. With an
        // observed time of 5 and a last change of 7, the result is false.
        uint lastChanged = resolver is null ? 0u : resolver.GetChangeComponent<ChangeComponent>(id).PluginsLastChanged;
        return observed >= lastChanged;
    }

    private void WritePlugins(NetDataWriter writer)
    {
        // A list that was never created is written as count 0, with no entries.
        int count = _plugins.IsCreated ? _plugins.Count : 0;
        writer.Put(count);
        if (count > 0)
        {
            foreach (NativeString256 plugin in _plugins)
            {
                NativeString256 item = plugin;
                NetSerializationExtensions.Serialize(ref item, writer);
            }
        }
    }

    private static void ReadPlugins(NetDataReader reader, ref NativeList<NativeString256> buffer)
    {
        buffer.TryCreate(AllocatorKind.Persistent);
        int count = reader.GetInt();
        // Rejects the count before any entries are read. A count of 1000 with 40 bytes left
        // throws, and the buffer is not cleared.
        if (count > reader.AvailableBytes)
        {
            throw new InvalidDataException("Plugin count exceeds the remaining packet data.");
        }
        // The buffer is reused across calls on this thread, so entries left from the previous read
        // are dropped here.
        buffer.Clear();
        for (int i = 0; i < count; i++)
        {
            NativeString256 plugin = default;
            NetSerializationExtensions.Deserialize(ref plugin, reader);
            buffer.Add(plugin);
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        // Clears the dirty bit for one field, using the same bit pattern as ClearApiFlag(int).
        _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    }

    internal void Assign(in LoadOrderComponent value)
    {
        // Goes through SetPlugins, so this component is marked dirty only when the two lists
        // differ.
        SetPlugins(in value._plugins);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        _plugins.Dispose();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// The field descriptor uses index 0 and supplies a getter, a plain setter, an API setter
        /// that takes the entity id, and a predicate on bit 0 of the API mask.
        /// </summary>
        public static readonly Field<LoadOrderComponent, NativeList<NativeString256>> Plugins = new(
            0,
            c => c._plugins,
            (ref LoadOrderComponent c, NativeList<NativeString256> v) => c.SetPlugins(in v),
            (ref LoadOrderComponent c, NativeList<NativeString256> v, int id) => c.Plugins_SetFromApi(v, id),
            c => (c._apiMask & (1 << 0)) != 0
        );
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("LoadOrderComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        /// <summary>
        /// Holds the observed time of the last accepted plugin change. IsPluginsUpdateCurrent
        /// compares incoming updates against it.
        /// </summary>
        public uint PluginsLastChanged;
    }

    /// <summary>
    /// These are per-thread scratch lists, one for each read path, so threads never share a decode
    /// buffer. ReadPlugins creates each one on first use.
    /// </summary>
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal0;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal1;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal2;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal3;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal4;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal5;
}
