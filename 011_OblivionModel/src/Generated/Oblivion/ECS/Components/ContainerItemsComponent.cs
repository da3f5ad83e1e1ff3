/*
 * Holds an entity's container inventory as a native list and keeps it in step across the network,
 * API writes and save files. Every mutator sets bit 0 of a dirty mask and, depending on the write
 * context, bit 0 of an API mask. Full and delta serializers write the list as a count followed by
 * each entry. Tracking readers compare the observed time against a per-entity timestamp in
 * ChangeComponent to decide whether incoming data is applied or only read past. Call Init before
 * use and Dispose when the component is dropped.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
[DeriveINetworkedComponent(SerializableMode.Custom)]
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveSavableComponent]
public struct ContainerItemsComponent : IServerAuthoritative, INativeInit, INetworkedComponent, INetSerializable, IDisposable, ISavableComponent
{
    /// <summary>
    /// Bit 0 is the only bit used, for Items; it stays set until ClearDirty runs, so WriteDelta
    /// keeps sending the list until then.
    /// </summary>
    private byte   _dirtyMask;
    /// <summary>
    /// Bit 0 flags that Items changed from the API side; it is cleared separately from the dirty
    /// mask through ClearApiFlag.
    /// </summary>
    private byte   _apiMask;
    private NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry> _items;

    public void Init(AllocatorKind allocatorKind)
    {
        // Starts with capacity 16 from the given allocator; until this runs the list is not
        // created, which the serializers treat as a count of 0.
        _items = new NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>(16, allocatorKind);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    #pragma warning disable CS0414

    /// <summary>
    /// Per-thread scratch lists used by the readers; a [ThreadStatic] field starts default on every
    /// thread, so each use calls TryCreate first, and each reader has its own list so they never
    /// share one.
    /// </summary>
    [ThreadStatic]
    private static NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>  _threadLocal0;
    [ThreadStatic]
    private static NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>  _threadLocal1;
    [ThreadStatic]
    private static NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>  _threadLocal2;
    [ThreadStatic]
    private static NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>  _threadLocal3;
    [ThreadStatic]
    private static NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>  _threadLocal4;
    [ThreadStatic]
    private static NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>  _threadLocal5;

    #region Generated Bit Helpers

    private bool IsItemsDirty() => (_dirtyMask & 1) !=0;
    private void SetItemsDirty()
    {
        _dirtyMask |= 1;
        // The API bit is set only when the current write context asks for it, so plain local
        // writes can stay unmarked for the API.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1;
        }
    }

    #endregion

    #region Items

    public NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>.ReadOnly GetItems()
        => _items.AsReadOnly();

    public void SetItems(in NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry> value)
    {
        // Copies only when the list is missing or differs from the value, so writing identical
        // contents leaves both masks untouched and causes no delta.
        if (!_items.IsCreated || !_items.Equals(in value))
        {
            _items.TryCreate();
            _items.Assign(in value);
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
        }

    }
    public int ItemsCount => _items.Count;

    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry GetItems(int index) => _items[index];
    public void SetItems(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value)
    {
        // Masks change only when TrySet reports a write; a false result leaves the component
        // clean.
        if (_items.TrySet(index, value))
        {
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
        }
    }

    public bool ContainsItems(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value) => _items.Contains(in value);

    public void AddItems(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value)
    {
        _items.Add(value);
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
    }

    public void InsertItems(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry value)
    {
        _items.Insert(index, value);
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
    }

    public global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry RemoveAtItems(int index)
    {
        var removed = _items.RemoveAt(index);
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
        return removed;
    }

    public void ClearItems()
    {
        _items.Clear();
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
    }

    /// <summary>
    /// Applies an API-side write: both masks are set without checking AutoMarkApiOnWrite, and the
    /// timestamp is refreshed even when the contents were equal.
    /// </summary>
    private void Items_SetFromApi(NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry> value, int id)
    {
        if (!_items.IsCreated || !_items.Equals(in value))
        {
            _items.TryCreate();
            _items.Assign(value);
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        // Stamps ItemsLastChanged for entity id with the observed time, which the tracking readers
        // later compare against; with no resolver nothing is recorded.
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ContainerItemsComponent.ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ItemsNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ContainerItemsComponent.ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    #endregion

    #region Additional Api

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;

    /// <summary>
    /// Clears only the bit for the given field index, e.g. field 0 turns a mask of 1 into 0.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 1 | 0;


    #endregion

    #region Serialization
    private static int ReadItemsCount(NetDataReader reader)
    {
        int cnt = reader.GetInt();
        // Rejects a count larger than the bytes left, e.g. a count of 500 with 40 bytes remaining
        // throws FormatException before any entry is read; a negative count passes and yields an
        // empty list.
        if (cnt > reader.AvailableBytes)
            throw new FormatException("Items count exceeds the remaining packet data.");
        return cnt;
    }

    /// <summary>
    /// Writes full state to the writer.
    /// Used for the initial snapshot for a new observer.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        //Items
        {
            // A list that was never created is written as count 0, so the reader rebuilds it as
            // empty.
            int cnt = _items.IsCreated ? _items.Count : 0;
            writer.Put(cnt);
            if (cnt > 0)
            {
                foreach (var v in _items)
                {
                    v.Serialize(writer);
                }
            }
        }
    }

    /// <summary>
    /// Reads full state from the reader and updates the component.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        // Entries are collected into scratch first and copied in one SetItems call, so if an entry
        // fails to read part way the component keeps its old list.
        _threadLocal0.TryCreate();
        {
            int cnt = ReadItemsCount(reader);
            _threadLocal0.Clear();
            for (int i = 0; i < cnt; i++)
            {
                var elem = new global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry();
                elem.Deserialize(reader);
                _threadLocal0.Add(elem);
            }
            // Going through SetItems marks the field dirty only when the received list differs
            // from the current one.
            SetItems(in _threadLocal0);
        }
    }

    /// <summary>
    /// Reads full state with conflict resolution.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Applies the snapshot only if the observed time is at least the last recorded change,
        // e.g. observed 120 against stored 100 applies and stores 120, while observed 90 against
        // stored 100 is ignored; with no resolver the right side is 0.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ContainerItemsComponent.ChangeComponent>(id).ItemsLastChanged ?? 0))
        {
            //Items
            {
                _threadLocal1.TryCreate();
                int cnt = ReadItemsCount(reader);
                _threadLocal1.Clear();
                for (int i = 0; i < cnt; i++)
                {
                    var elem = new global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry();
                    elem.Deserialize(reader);
                    _threadLocal1.Add(elem);
                }
                SetItems(in _threadLocal1);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ContainerItemsComponent.ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            //Items
            {
                // The rejected data is still read into a separate scratch list so the reader
                // advances past it and the next field or component starts at the right byte.
                _threadLocal2.TryCreate();
                int cnt = ReadItemsCount(reader);
                _threadLocal2.Clear();
                for (int i = 0; i < cnt; i++)
                {
                    var elem = new global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry();
                    elem.Deserialize(reader);
                    _threadLocal2.Add(elem);
                }
            }
        }
    }
    #endregion

    #region Delta Serialization

    /// <summary>
    /// Writes only changed fields to the writer.
    /// Format: Dirty mask followed by raw throughput data.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask byte always goes first so ReadDelta knows which payloads follow; with a mask of
        // 0 only this single byte is written.
        byte mask = _dirtyMask;
        writer.Put(mask);
        //Items
        if ((_dirtyMask & 1) != 0)
        {
            int cnt = _items.IsCreated ? _items.Count : 0;
            writer.Put(cnt);
            if (cnt > 0)
            {
                foreach (var v in _items)
                {
                    v.Serialize(writer);
                }
            }
        }
    }

    /// <summary>
    /// Reads changed fields and applies them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // Mirrors WriteDelta: the Items payload is read only when bit 0 is set, otherwise nothing
        // more is consumed.
        byte mask = reader.GetByte();
        if ((mask & 1) != 0) //Items
        {
            _threadLocal3.TryCreate();
            int cnt = ReadItemsCount(reader);
            _threadLocal3.Clear();
            for (int i = 0; i < cnt; i++)
            {
                var elem = new global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry();
                elem.Deserialize(reader);
                _threadLocal3.Add(elem);
            }
            SetItems(in _threadLocal3);
        }
    }

    /// <summary>
    /// Reads changed fields and applies them, respecting field-level conflict resolution.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        byte mask = reader.GetByte();
        //Items
        if ((mask & 1) != 0) 
        {
            // Same time comparison as DeserializeTracking, but checked only when the delta carries
            // Items.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ContainerItemsComponent.ChangeComponent>(id).ItemsLastChanged ?? 0))
            {
                _threadLocal4.TryCreate();
                int cnt = ReadItemsCount(reader);
                _threadLocal4.Clear();
                for (int i = 0; i < cnt; i++)
                {
                    var elem = new global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry();
                    elem.Deserialize(reader);
                    _threadLocal4.Add(elem);
                }
                SetItems(in _threadLocal4);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ContainerItemsComponent.ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Discarded entries are still read so the stream stays aligned for whatever
                // follows.
                _threadLocal5.TryCreate();
                int cnt = ReadItemsCount(reader);
                _threadLocal5.Clear();
                for (int i = 0; i < cnt; i++)
                {
                    var elem = new global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry();
                    elem.Deserialize(reader);
                    _threadLocal5.Add(elem);
                }
            }
        }
    }
    #endregion

    #region Dirty Tracking

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

    #endregion

    internal void Assign(in ContainerItemsComponent value)
    {
        // Copies through SetItems, so the source's list contents are copied in and dirty marking
        // happens only if they differ.
        SetItems(in value._items);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        // Releases the native list; the component must not be used afterwards without Init.
        _items.Dispose();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Describes Items as field index 0, matching bit 0 in both masks, with a reader, a local
        /// setter, an API setter taking the entity id, and a check for the API bit.
        /// </summary>
        public static readonly Field<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>> Items = 
            new Field<global::BraviLor.Relay.Common.Oblivion.ECS.Components.ContainerItemsComponent, global::BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry>>(
                0,
                static c => c._items,
                static (ref c, v) => c.SetItems(in v),
                static (ref c, v, id) => c.Items_SetFromApi(v, id),
                static c => (c._apiMask & 1) != 0
            );
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey(nameof(ContainerItemsComponent) + ".ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        /// <summary>
        /// Observed time of the last accepted Items write; incoming data older than this is dropped
        /// by the tracking readers.
        /// </summary>
        public uint ItemsLastChanged;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => nameof(ContainerItemsComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;


    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();

        // Items
        writer.Name("Items");
        {
            int cnt = _items.IsCreated ? _items.Count : 0;
            // The array length is declared up front, 0 for a list that was never created.
            writer.BeginArray(cnt);
            if (cnt > 0)
            {
                foreach (var elem in _items)
                {
                    elem.WriteSave(writer, context);
                }
            }
            writer.EndArray();
        }

        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();

        // When the save has no Items entry the current list is kept as it is.
        if (reader.TryName("Items"))
        {
            reader.BeginArray();
            // Entries are written straight into the component's list, bypassing SetItems, so
            // loading a save sets neither the dirty nor the API mask.
            _items.Clear();
            while (reader.HasMoreElements())
            {
                var elem = new global::BraviLor.Relay.Common.Oblivion.ECS.Values.InventoryEntry();
                elem.ReadSave(reader, context);
                _items.Add(elem);
            }
            reader.EndArray();
        }

        reader.EndObject();
    }
}
