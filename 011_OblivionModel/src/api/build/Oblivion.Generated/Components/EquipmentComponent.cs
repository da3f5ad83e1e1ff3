/*
 * Holds an entity's equipment state (a list of InventoryEntry values, a NetworkFormId poison and a
 * flag stored as a byte) and records which of the three changed in two byte masks: bit 0 for the
 * list, bit 1 for the poison and bit 2 for the flag. Public setters and list mutators set the
 * dirty bit on a write, and also the API bit when ComponentWriteContext.Current.AutoMarkApiOnWrite
 * is on. The _SetFromApi paths also stamp a time into ChangeComponent. The full and delta network
 * encodings, their timestamp-checked variants and the named save format all handle the fields in
 * the same order: list, poison, flag.
 */
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using System;
using System.Collections.Generic;
using System.Linq;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Api.Mapping.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Native.LowLevel;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DeriveINetworkedComponent(
        SerializableMode.Neither
        | SerializableMode.PublicMethods
        )]
    [NativeComponent(copyOnConvert: false)]
    [DeriveSavableComponent]
    public struct EquipmentComponent : IOwnershipBased, IMappingContext<Entity>, ISaveTaggedComponent<EquipmentComponent>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable, ISavableComponent, ISaveSerializable
    {
        /// <summary>
        /// Must run before the list mutators are used, because it creates _items with room for 32
        /// entries under the caller's allocator. Of the list writers, only SetItems and
        /// Items_SetFromApi call TryCreate with the persistent allocator first.
        /// </summary>
        public void Init(AllocatorKind allocatorKind)
        {   
            _items = new NativeList<InventoryEntry>(32, allocatorKind);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Type GetChangeComponent()
        {
            // Names the companion timestamp component that the conflict resolver looks up by
            // entity id in the _SetFromApi, NotifyChanged and tracking read methods.
            return typeof(ChangeComponent);
        }
        /// <summary>
        /// Bit 0 of both masks tracks this list, and Fields.Items exposes it with id 0.
        /// </summary>
        private NativeList<InventoryEntry> _items;
        private NetworkFormId _currentPoison;

private bool IsItemsDirty()
{
return (_dirtyMask & (1 << 0)) != 0;
}

private void SetItemsDirty()
{
_dirtyMask |= 1 << 0;
// The API bit follows the dirty bit only while the current write context asks for it. The same
// write can therefore count as an API change in one context and as a plain local change in
// another.
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
}

public NativeList<InventoryEntry>.ReadOnly GetItems()
{
return _items.AsReadOnly();
}

/// <summary>
/// Assigns value only when the list was never created or differs from value, so passing an equal
/// list sets no bit. Every network reader below passes its decoded scratch list through here.
/// </summary>
public void SetItems(in NativeList<InventoryEntry> value)
{
if (!_items.IsCreated || !_items.Equals(in value))
{
    _items.TryCreate(AllocatorKind.Persistent);
    _items.Assign(value);
    _dirtyMask |= 1 << 0;
    if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
}
}

public int ItemsCount
{
get
{
    return _items.Count;
}
}

public InventoryEntry GetItems(int index)
{
return _items[index];
}

public void SetItems(int index, in InventoryEntry value)
{
// The bits are set only when TrySet reports success, so a write that TrySet rejects leaves both
// masks unchanged.
if (_items.TrySet(index, value))
{
    _dirtyMask |= 1 << 0;
    if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
}
}

public bool ContainsItems(in InventoryEntry value)
{
return _items.Contains(in value);
}

public void AddItems(in InventoryEntry value)
{
// Unlike SetItems, the add, insert, remove and clear methods mark the list without comparing. For
// example, clearing an already empty list still sets bit 0.
_items.Add(value);
_dirtyMask |= 1 << 0;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
}

public void InsertItems(int index, in InventoryEntry value)
{
_items.Insert(index, value);
_dirtyMask |= 1 << 0;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
}

public InventoryEntry RemoveAtItems(int index)
{
var result = _items.RemoveAt(index);
_dirtyMask |= 1 << 0;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
return result;
}

public void ClearItems()
{
_items.Clear();
_dirtyMask |= 1 << 0;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 0;
}

/// <summary>
/// Differs from SetItems in two ways. Bit 0 of _apiMask is set even when value equals the current
/// list, and when a conflict resolver is present the list's change time for entity id becomes
/// LastObservedTime. The dirty bit is still set only on a real change.
/// </summary>
private void Items_SetFromApi(NativeList<InventoryEntry> value, int id)
{
if (!_items.IsCreated || !_items.Equals(ref value))
{
    _items.TryCreate(AllocatorKind.Persistent);
    _items.Assign(value);
    _dirtyMask |= 1 << 0;
}
_apiMask |= 1 << 0;
if (ComponentWriteContext.Current.ConflictResolver != null)
{
    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
}

[EditorBrowsable(EditorBrowsableState.Never)]
public void ItemsNotifyChanged(int id)
{
if (ComponentWriteContext.Current.ConflictResolver != null)
{
    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
}

private bool IsCurrentPoisonDirty()
{
return (_dirtyMask & (1 << 1)) != 0;
}

private void SetCurrentPoisonDirty()
{
_dirtyMask |= 1 << 1;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
}

public NetworkFormId CurrentPoison
{
get => _currentPoison;
set
{
if (!_currentPoison.Equals(value))
{
_currentPoison = value;
_dirtyMask |= 1 << 1;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 1;
}
}
}

/// <summary>
/// Sets the API bit only together with a real change, unlike Items_SetFromApi. The timestamp is
/// still written whenever a resolver exists, even for an equal value.
/// </summary>
private void CurrentPoison_SetFromApi(NetworkFormId value, int id)
{
    if (!_currentPoison.Equals(value))
    {
        _currentPoison = value;
        _dirtyMask |= 1 << 1;
        _apiMask |= 1 << 1;
    }
    if (ComponentWriteContext.Current.ConflictResolver != null)
    {
        ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CurrentPoisonLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public void CurrentPoisonNotifyChanged(int id)
{
if (ComponentWriteContext.Current.ConflictResolver != null)
{
    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CurrentPoisonLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
}

private bool IsIsServerSeededDirty()
{
return (_dirtyMask & (1 << 2)) != 0;
}

private void SetIsServerSeededDirty()
{
_dirtyMask |= 1 << 2;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 2;
}

[BoolNativeAccessMethodsAttribute]
private byte _isServerSeeded;

public bool IsServerSeeded
{
get => _isServerSeeded != 0;
set 
{
// Parses as (_isServerSeeded != 0) != value. With a stored 1 and value false, this is true !=
// false, so the byte becomes 0 and bit 2 is set. With value true, nothing changes.
if (_isServerSeeded != 0 != value)
{
_isServerSeeded = value ? (byte)1 : (byte)0;
_dirtyMask |= 1 << 2;
if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1 << 2;
}
}
}

private void IsServerSeeded_SetFromApi(bool value, int id)
{
    if (_isServerSeeded != 0 != value)
    {
        _isServerSeeded = value ? (byte)1 : (byte)0;
        _dirtyMask |= 1 << 2;
        _apiMask |= 1 << 2;
    }
    if (ComponentWriteContext.Current.ConflictResolver != null)
    {
        ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsServerSeededLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public void IsServerSeededNotifyChanged(int id)
{
if (ComponentWriteContext.Current.ConflictResolver != null)
{
    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsServerSeededLastChanged = ComponentWriteContext.Current.LastObservedTime;
}
}



[EditorBrowsable(EditorBrowsableState.Never)]
[ComponentKey("EquipmentComponent.ChangeComponent")]
public struct ChangeComponent : IComponent
{
        public uint ItemsLastChanged;
        public uint CurrentPoisonLastChanged;
        public uint IsServerSeededLastChanged;
}
[EditorBrowsable(EditorBrowsableState.Never)]
public static class Fields
{
    public static readonly Field<EquipmentComponent, NativeList<InventoryEntry>> Items = new(
        id: 0,
        get: static c => c._items,
        set: static (ref EquipmentComponent c, NativeList<InventoryEntry> v) => c.SetItems(in v),
        setFromApi: static (ref EquipmentComponent c, NativeList<InventoryEntry> v, int _) => c.Items_SetFromApi(v, _),
        containsApiChanges: static c => (c._apiMask & (1 << 0)) != 0);

    public static readonly Field<EquipmentComponent, NetworkFormId> CurrentPoison = new(
        id: 1,
        get: static c => c.CurrentPoison,
        set: static (ref EquipmentComponent c, NetworkFormId v) => c.CurrentPoison = v,
        setFromApi: static (ref EquipmentComponent c, NetworkFormId v, int _) => c.CurrentPoison_SetFromApi(v, _),
        containsApiChanges: static c => (c._apiMask & (1 << 1)) != 0);

    public static readonly Field<EquipmentComponent, bool> IsServerSeeded = new(
        id: 2,
        get: static c => c.IsServerSeeded,
        set: static (ref EquipmentComponent c, bool v) => c.IsServerSeeded = v,
        setFromApi: static (ref EquipmentComponent c, bool v, int _) => c.IsServerSeeded_SetFromApi(v, _),
        containsApiChanges: static c => (c._apiMask & (1 << 2)) != 0);

}


    /// <summary>
    /// Per-thread scratch lists, one for each decoding site: 0 for Deserialize, 1 and 2 for
    /// DeserializeTracking, 3 for ReadDelta, and 4 and 5 for ReadDeltaTracking. Each is cleared and
    /// refilled on every use instead of being replaced.
    /// </summary>
    [ThreadStatic]
    private static NativeList<InventoryEntry> _threadLocal0;
    [ThreadStatic]
    private static NativeList<InventoryEntry> _threadLocal1;
    [ThreadStatic]
    private static NativeList<InventoryEntry> _threadLocal2;
    [ThreadStatic]
    private static NativeList<InventoryEntry> _threadLocal3;
    [ThreadStatic]
    private static NativeList<InventoryEntry> _threadLocal4;
    [ThreadStatic]
    private static NativeList<InventoryEntry> _threadLocal5;
    /// <summary>
    /// Bit i marks field i as changed since the last ClearDirty, and WriteDelta sends exactly these
    /// fields.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Bit i marks field i as changed through the API path. ChangedFromApi and each Fields entry's
    /// containsApiChanges read it.
    /// </summary>
    private byte _apiMask;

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
        // field is a bit index from 0 to 2, as in Fields. For example, field 1 turns a mask of
        // 0b111 into 0b101.
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = (byte)0b111;

    public void Serialize(NetDataWriter writer)
    {
        // The full layout is an int count, then each entry, then the poison, then the flag byte. A
        // list that was never created is written as count 0, so Deserialize reads it back as
        // empty.
        var __res_count = _items.IsCreated ? _items.Count : 0;
        writer.Put(__res_count);
        if (__res_count > 0) foreach (var __elem in _items) __elem.Serialize(writer);
        _currentPoison.Serialize(writer);
        writer.Put(_isServerSeeded);
    }

    public void Deserialize(NetDataReader reader)
    {
        // Entries are decoded into the scratch list first and then handed to SetItems, so the
        // component's list changes only when the decoded list differs.
        _threadLocal0.TryCreate(AllocatorKind.Persistent);
        var __res__items_count = reader.GetInt();
        _threadLocal0.Clear();
        for (int __i = 0; __i < __res__items_count; __i++) { InventoryEntry __d; __d = new InventoryEntry(); __d.Deserialize(reader); _threadLocal0.Add(__d); }
        SetItems(in _threadLocal0);
        // Writing through the property setters gives each changed field its dirty bit, plus its
        // API bit when the write context auto-marks.
        NetworkFormId __d0;
        __d0 = new NetworkFormId();
        __d0.Deserialize(reader);
        CurrentPoison = __d0;
        byte __d2 = default;
        __d2 = reader.GetByte();IsServerSeeded = __d2 != 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Compares LastObservedTime with the list's stored change time, and a missing resolver
        // makes the stored time 0. For example, a stored time of 120 with an observed time of 100
        // skips the list, while an observed time of 130 applies it and stores 130.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged ?? 0))
        {
            {
                _threadLocal1.TryCreate(AllocatorKind.Persistent);
                var __res__items_count = reader.GetInt();
                _threadLocal1.Clear();
                for (int __i = 0; __i < __res__items_count; __i++) { InventoryEntry __d; __d = new InventoryEntry(); __d.Deserialize(reader); _threadLocal1.Add(__d); }
                SetItems(in _threadLocal1);if (ComponentWriteContext.Current.ConflictResolver != null)
                    {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            }
        }
        else
        {
            // An older list is still read into its own scratch list and then dropped. Skipping the
            // read would leave the reader inside the list's bytes, and the poison and flag that
            // follow would be misread.
            _threadLocal2.TryCreate(AllocatorKind.Persistent);
            var __res__items_count = reader.GetInt();
            _threadLocal2.Clear();
            for (int __i = 0; __i < __res__items_count; __i++) { InventoryEntry __d; __d = new InventoryEntry(); __d.Deserialize(reader); _threadLocal2.Add(__d); }
        }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CurrentPoisonLastChanged ?? 0))
        {
            {
                NetworkFormId __d;
                __d = new NetworkFormId();
                __d.Deserialize(reader);
                CurrentPoison = __d;if (ComponentWriteContext.Current.ConflictResolver != null)
                    {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CurrentPoisonLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            }
        }
        else
        {
            // Read and discarded for the same reason, so the stream stays aligned for the flag.
            NetworkFormId __d;
            __d = new NetworkFormId();
            __d.Deserialize(reader);
        }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsServerSeededLastChanged ?? 0))
        {
            {
                byte __d = default;
                __d = reader.GetByte();
                IsServerSeeded = __d != 0;if (ComponentWriteContext.Current.ConflictResolver != null)
                    {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsServerSeededLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            }
        }
        else
        {
            // Consumed even when rejected, so the reader ends after this component's bytes.
            byte __d = default;
            __d = reader.GetByte();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask byte comes first so ReadDelta knows which fields follow, and the fields are
        // then written in bit order. For example, a mask of 0b101 writes the list and the flag but
        // no poison.
        var __mask = _dirtyMask;
        writer.Put(__mask);
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            var __dres_count = _items.IsCreated ? _items.Count : 0;
            writer.Put(__dres_count);
            for (int __i = 0; __i < __dres_count; __i++) _items[__i].Serialize(writer);
        }
        if ((_dirtyMask & (1 << 1)) != 0)
        {
            _currentPoison.Serialize(writer);
        }
        if ((_dirtyMask & (1 << 2)) != 0)
        {
            writer.Put(_isServerSeeded);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // Reads fields in the same bit order as WriteDelta. A clear bit means the field is absent
        // from the stream, and its current value is kept.
        var __mask = reader.GetByte();
        if ((__mask & (1 << 0)) != 0)
        {
            _threadLocal3.TryCreate(AllocatorKind.Persistent);
            var __res__items_count = reader.GetInt();
            _threadLocal3.Clear();
            for (int __i = 0; __i < __res__items_count; __i++) { InventoryEntry __d; __d = new InventoryEntry(); __d.Deserialize(reader); _threadLocal3.Add(__d); }
            SetItems(in _threadLocal3);
        }
        if ((__mask & (1 << 1)) != 0)
        {
            NetworkFormId __d;
            __d = new NetworkFormId();
            __d.Deserialize(reader);
            CurrentPoison = __d;
        }
        if ((__mask & (1 << 2)) != 0)
        {
            byte __d;
            __d = reader.GetByte();
            IsServerSeeded = __d != 0;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Combines ReadDelta's mask with DeserializeTracking's time check. A field present in the
        // mask is always consumed from the reader, but it is applied only when LastObservedTime is
        // not older than its stored change time.
        var __mask = reader.GetByte();
        if ((__mask & (1 << 0)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged ?? 0))
            {
                _threadLocal4.TryCreate(AllocatorKind.Persistent);
                var __res__items_count = reader.GetInt();
                _threadLocal4.Clear();
                for (int __i = 0; __i < __res__items_count; __i++) { InventoryEntry __d; __d = new InventoryEntry(); __d.Deserialize(reader); _threadLocal4.Add(__d); }
                SetItems(in _threadLocal4);
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                _threadLocal5.TryCreate(AllocatorKind.Persistent);
                var __res__items_count = reader.GetInt();
                _threadLocal5.Clear();
                for (int __i = 0; __i < __res__items_count; __i++) { InventoryEntry __d; __d = new InventoryEntry(); __d.Deserialize(reader); _threadLocal5.Add(__d); }
            }
        }
        if ((__mask & (1 << 1)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CurrentPoisonLastChanged ?? 0))
            {
                NetworkFormId __d;
                __d = new NetworkFormId();
                __d.Deserialize(reader);
                CurrentPoison = __d;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CurrentPoisonLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                NetworkFormId __d;
                __d = new NetworkFormId();
                __d.Deserialize(reader);
            }
        }
        if ((__mask & (1 << 2)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsServerSeededLastChanged ?? 0))
            {
                byte __d;
                __d = reader.GetByte();
                IsServerSeeded = __d != 0;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsServerSeededLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                byte __d;
                __d = reader.GetByte();
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    /// <summary>
    /// Copies another component through the setters, so only the fields that differ gain dirty
    /// bits. The list goes through the equality check in SetItems.
    /// </summary>
    internal void Assign(in EquipmentComponent value)
    {
        SetItems(in value._items);
        CurrentPoison = value.CurrentPoison;
        IsServerSeeded = value.IsServerSeeded;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        // Releases the native list that Init or SetItems created.
        _items.Dispose();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => nameof(EquipmentComponent);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        // Writes a named object: the list as an array (empty when never created), the poison
        // through its own WriteSave, and the flag as its raw byte.
        writer.BeginObject();
        writer.Name("Items");var __res_count = _items.IsCreated ? _items.Count : 0; writer.BeginArray(__res_count); if (__res_count > 0) foreach (var __elem in _items) __elem.WriteSave(writer, context); writer.EndArray();
        writer.Name("CurrentPoison");_currentPoison.WriteSave(writer, context);
        writer.Name("IsServerSeeded");writer.Write(_isServerSeeded);
        writer.EndObject();
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        // Each name is optional, and a missing one leaves that field unchanged. Fields are written
        // directly rather than through setters, so loading sets neither dirty nor API bits.
        reader.BeginObject();
        if (reader.TryName("Items"))
        {
            reader.BeginArray();
            // The list is emptied before refilling, so a present but empty array leaves no
            // entries.
            _items.Clear();
            while (reader.HasMoreElements())
            {
                InventoryEntry __e; __e = new InventoryEntry(); __e.ReadSave(reader, context); _items.Add(__e);
            }
            reader.EndArray();
        }
        if (reader.TryName("CurrentPoison"))
        {
            _currentPoison.ReadSave(reader, context);
        }
        if (reader.TryName("IsServerSeeded"))
        {
            _isServerSeeded = reader.ReadByte();
        }
        reader.EndObject();
    }

}
}
