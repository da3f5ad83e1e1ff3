/*
 * Holds a map from uint keys to ItemValue entries and carries that map through save files and
 * network messages. Every write through the setters sets bit 0 of a dirty mask, and may also set
 * bit 0 of an api mask. WriteDelta sends the dirty mask as a header, followed by the map when bit
 * 0 is set, and ReadDelta reads it back the same way. The tracking readers compare the observed
 * time with a per-id ChangeComponent timestamp to decide whether incoming data replaces the local
 * map. Incoming entries are first parsed into per-thread scratch maps and then handed to
 * SetValues.
 */
using BraviLor.Api;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Simple, raiseEvents: false)]
[DeriveSavableComponent]
public partial struct ItemValuesComponent : IServerAuthoritative, IMappingContext<Entity>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable, ISavableComponent, ISaveSerializable
{
    /// <summary>
    /// The key-to-ItemValue map is field index 0 in Fields, so bit 0 (0b1) of both masks stands for
    /// it. Init creates it, or SetValues and Values_SetFromApi create it through TryCreate, and
    /// Dispose releases it.
    /// </summary>
    private NativeDictionary<uint, ItemValue, UIntHash> _values;

    /// <summary>
    /// Records the current write context's LastObservedTime as the time values last changed, in the
    /// ChangeComponent for id. Without a conflict resolver nothing is recorded.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ValuesNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValuesLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <inheritdoc cref="ApiFieldFlagManager.ClearApiFlag()"/>
    [EditorBrowsable(EditorBrowsableState.Never)] //Can not be called on readonly component type
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() { _apiMask = 0; }

    /// <inheritdoc cref="ApiFieldFlagManager.ClearApiFlag(int)"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field) { _apiMask &= (byte)~(1 << field); }

    /// <inheritdoc cref="ApiFieldFlagManager.ChangedFromApi"/>
    [EditorBrowsable(EditorBrowsableState.Never)] //Can not be called on readonly component type
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Marks all dirty fields as set from api - does not check for changes
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() { _apiMask = _dirtyMask; }

    /// <inheritdoc cref="ApiFieldFlagManager.MarkAllChangedFromApi"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() { _apiMask = 1; }

    /// <inheritdoc/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "ItemValuesComponent";
    /// <inheritdoc/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;
    /// <inheritdoc/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        // Writes the shape {"Values": [{"k": key, "v": item}, ...]}. ReadSave expects these names
        // in this same order.
        writer.BeginObject();

        writer.Name("Values");
        // A map that was never created is written as an empty array instead of being enumerated.
        int _ValuesCount = _values.IsCreated ? _values.Count : 0;
        writer.BeginArray(_ValuesCount);
        if (_ValuesCount > 0)
        {
            foreach (KeyValuePair<uint, ItemValue> ValuesSaveValue in _values)
            {
                uint key = ValuesSaveValue.Key;
                ItemValue value = ValuesSaveValue.Value;
                writer.BeginObject();
                writer.Name("k");
                writer.Write(key);
                writer.Name("v");
                // Each ItemValue writes its own nested save data under "v".
                value.WriteSave(writer, context);
                writer.EndObject();
            }
        }
        writer.EndArray();
    
        writer.EndObject();
    }

    /// <inheritdoc/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();

        // TryName lets a save without a Values entry load, and the current map is then left as it
        // is.
        if (reader.TryName("Values"))
        {
            reader.BeginArray();
            // The current entries are cleared so the loaded set replaces them instead of merging.
            // This path writes _values directly and changes neither mask.
            _values.Clear();

            while (reader.HasMoreElements())
            {
                reader.BeginObject();

                uint key = default;
                ItemValue value = default;

                reader.Name("k");
                key = reader.ReadUInt();
                reader.Name("v");
                value.ReadSave(reader, context);

                reader.EndObject();
                // One entry is added per array element, after its object is closed, until
                // HasMoreElements reports the end.
                _values.Add(key, value);
            }

            reader.EndArray();
        }

        reader.EndObject();
    }
    /// <inheritdoc cref="INativeInit.Init"/>
    public void Init(AllocatorKind allocatorKind)
    {
        // The new map starts with room for 8192 entries, using the allocator the caller chose.
        _values = new NativeDictionary<uint, ItemValue, UIntHash>(8192, allocatorKind);
    }
    /// <summary>
    /// Per-thread scratch map for Deserialize. It is created once per thread with Persistent
    /// allocation and reused across calls.
    /// </summary>
    [ThreadStatic] private static NativeDictionary<uint, ItemValue, UIntHash> _threadLocal0;

    /// <inheritdoc/>
    public void Deserialize(NetDataReader reader)
    {
        _threadLocal0.TryCreate(AllocatorKind.Persistent);

        // The wire layout matches Serialize: an int count, then count pairs of a uint key and
        // ItemValue data. A count of 0 leaves the scratch map empty, and SetValues then assigns an
        // empty map.
        int valuesCount = reader.GetInt();
        _threadLocal0.Clear();
        for (int i = 0; i < valuesCount; i++)
        {
            uint key = default;
            ItemValue value = default;
            key = reader.GetUInt();
            value.Deserialize(reader);
            _threadLocal0.Add(key, value);
        }
        // SetValues marks the field dirty only when the incoming map differs from the current one
        // or _values was not yet created.
        SetValues(_threadLocal0);
    }

    /// <summary>
    /// Scratch map for DeserializeTracking when the incoming data is applied.
    /// </summary>
    [ThreadStatic] private static NativeDictionary<uint, ItemValue, UIntHash> _threadLocal1;
    /// <inheritdoc cref="INetSerializable.DeserializeTracking"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        uint _LastObserved = ComponentWriteContext.Current.LastObservedTime;
        // With no resolver, the last change counts as 0, so any observed time passes the check and
        // every update is applied.
        int _ValuesLastChanged = ComponentWriteContext.Current.ConflictResolver == null ? 0 : (int)ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValuesLastChanged;
        
        // Incoming data wins when it was observed no earlier than the last local change. For
        // example, LastObserved 120 against ValuesLastChanged 100 applies the data, while 90
        // against 100 keeps the local map.
        if (_LastObserved >= (uint)_ValuesLastChanged)
        {
            _threadLocal1.TryCreate(AllocatorKind.Persistent);

            int valuesCount = reader.GetInt();
            _threadLocal1.Clear();
            for (int i = 0; i < valuesCount; i++)
            {
                uint key = default;
                ItemValue value = default;
                key = reader.GetUInt();
                value.Deserialize(reader);
                _threadLocal1.Add(key, value);
            }
            SetValues(_threadLocal1);
            // After applying, the change time moves to the observed time, so a later update
            // observed at or after this point still passes the check.
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValuesLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // Rejected data must still be read in full so the reader stays aligned for whatever
            // follows. The entries go only into a scratch map, and _values is unchanged.
            _threadLocal2.TryCreate(AllocatorKind.Persistent);

            int valuesCount = reader.GetInt();
            _threadLocal2.Clear();
            for (int i = 0; i < valuesCount; i++)
            {
                uint key = default;
                ItemValue value = default;
                key = reader.GetUInt();
                value.Deserialize(reader);
                _threadLocal2.Add(key, value);
            }
        }
    }

    /// <summary>
    /// Scratch map that takes in the rejected data in DeserializeTracking.
    /// </summary>
    [ThreadStatic] private static NativeDictionary<uint, ItemValue, UIntHash> _threadLocal2;
    /// <summary>
    /// Contains the field indices for component fields.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <inheritdoc cref="Values"/>
        public static readonly Field<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>> Values
            = new Field<ItemValuesComponent, NativeDictionary<uint, ItemValue, UIntHash>>(0, c => c._values,
            (ref ItemValuesComponent c, NativeDictionary<uint, ItemValue, UIntHash> v) => c.SetValues(v),
            (ref ItemValuesComponent c, NativeDictionary<uint, ItemValue, UIntHash> v, int id) => c.Values_SetFromApi(v, id),
            c => (c._apiMask & 0b1) != 0);
    } //Fields

    /// <inheritdoc cref="IChangeTagComponent.GetChangeComponent"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);


    /// <summary>
    /// Per-id timestamp record used by the tracking readers and by the api setter. ComponentKey
    /// registers it under the key ItemValuesComponent.ChangeComponent.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("ItemValuesComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        /// <summary>
        /// Observed time of the last accepted change to values. The tracking readers compare it
        /// with LastObservedTime.
        /// </summary>
        public uint ValuesLastChanged;
    } //PublicChangeComponent

    /// <summary>
    /// Bit 0 set means values changed since the last ClearDirty. WriteDelta sends this byte as the
    /// delta header.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Bit 0 set means values was written through the api. Fields.Values reads this bit, and
    /// MarkChangedFromApi copies the dirty bits into it.
    /// </summary>
    private byte _apiMask;
    private bool IsValuesDirty() { return (_dirtyMask & 0b1) != 0;  }

    /// <inheritdoc cref="ApiFieldFlagManager.SetApiFlag(int)"/>
    private void SetValuesDirty() { _dirtyMask |= 0b1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 0b1;  }

    /// <summary>Serializes the field data.</summary>
    public void Serialize(NetDataWriter writer)
    {
        // Full-state write: the count, then each key with its ItemValue. Deserialize and the delta
        // payloads use this same layout.
        int _ValuesCount = _values.IsCreated ? _values.Count : 0;
        writer.Put(_ValuesCount);
        if (_ValuesCount > 0)
        {
            foreach (KeyValuePair<uint, ItemValue> kvp in _values)
            {
                uint key = kvp.Key;
                ItemValue value = kvp.Value;
                writer.Put(key);
                 value.Serialize(writer);

            }
        }
    }

    /// <inheritdoc cref="ApiFieldFlagManager.ClearDirty()"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)] 
    public void ClearDirty() { _dirtyMask = 0; }

    /// <inheritdoc cref="ApiFieldFlagManager.IsDirty"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty { [MethodImpl(MethodImplOptions.AggressiveInlining)] get => _dirtyMask != 0; }

    /// <inheritdoc cref="ApiFieldFlagManager.ClearDirty(int)"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field) { _dirtyMask &= (byte)~(1 << field); }

    /// <inheritdoc cref="INetSerializable.ReadDelta"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // The mask byte from WriteDelta says whether a values payload follows. When bit 0 is
        // clear, nothing more is read for this component.
        byte mask = reader.GetByte(); 
        if ((mask & 0b1) != 0)
        {
            _threadLocal3.TryCreate(AllocatorKind.Persistent);

            int valuesCount = reader.GetInt();
            _threadLocal3.Clear();
            for (int i = 0; i < valuesCount; i++)
            {
                uint key = default;
                ItemValue value = default;
                key = reader.GetUInt();
                value.Deserialize(reader);
                _threadLocal3.Add(key, value);
            }
            SetValues(_threadLocal3);
        }
    }

    /// <summary>
    /// Scratch map for ReadDelta.
    /// </summary>
    [ThreadStatic] private static NativeDictionary<uint, ItemValue, UIntHash> _threadLocal3;
    /// <inheritdoc cref="INetSerializable.ReadDeltaTracking"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Reads the same header as ReadDelta, then applies the same timestamp check as
        // DeserializeTracking to the delta payload.
        byte mask = reader.GetByte(); 
        if ((mask & 0b1) != 0)
        {
            uint _LastObserved = ComponentWriteContext.Current.LastObservedTime;
            int _ValuesLastChanged = ComponentWriteContext.Current.ConflictResolver == null ? 0 : (int)ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValuesLastChanged;
            
            // Same rule as in DeserializeTracking. For example, observed 50 against a last change
            // of 50 passes, because the comparison is >=.
            if (_LastObserved >= (uint)_ValuesLastChanged)
            {
                _threadLocal4.TryCreate(AllocatorKind.Persistent);

                int valuesCount = reader.GetInt();
                _threadLocal4.Clear();
                for (int i = 0; i < valuesCount; i++)
                {
                    uint key = default;
                    ItemValue value = default;
                    key = reader.GetUInt();
                    value.Deserialize(reader);
                    _threadLocal4.Add(key, value);
                }
                SetValues(_threadLocal4);
                // Stamps the accepted change so later deltas are compared against this observed
                // time.
                if (ComponentWriteContext.Current.ConflictResolver != null)
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValuesLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // A rejected delta payload is read into a scratch map only to move the reader past
                // it.
                _threadLocal5.TryCreate(AllocatorKind.Persistent);

                int valuesCount = reader.GetInt();
                _threadLocal5.Clear();
                for (int i = 0; i < valuesCount; i++)
                {
                    uint key = default;
                    ItemValue value = default;
                    key = reader.GetUInt();
                    value.Deserialize(reader);
                    _threadLocal5.Add(key, value);
                }
            }
        }
    }

    /// <summary>
    /// Scratch map for accepted payloads in ReadDeltaTracking.
    /// </summary>
    [ThreadStatic] private static NativeDictionary<uint, ItemValue, UIntHash> _threadLocal4;

    /// <summary>
    /// Scratch map for rejected payloads in ReadDeltaTracking.
    /// </summary>
    [ThreadStatic] private static NativeDictionary<uint, ItemValue, UIntHash> _threadLocal5;
    /// <inheritdoc cref="INetSerializable.WriteDelta"/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The whole mask is sent so the reader sees the same bit layout. Clearing it afterwards is
        // left to ClearDirty.
        byte mask = _dirtyMask; 
        writer.Put(mask); 

        if ((_dirtyMask & 0b1) != 0)
        {
            // As in Serialize, a map that was never created is sent as count 0 with no entries.
            int _ValuesCount = _values.IsCreated ? _values.Count : 0;
            writer.Put(_ValuesCount);
            if (_ValuesCount > 0)
            {
                foreach (KeyValuePair<uint, ItemValue> kvp in _values)
                {
                    uint key = kvp.Key;
                    ItemValue value = kvp.Value;
                    writer.Put(key);
                     value.Serialize(writer);

                }
            }
        }
    }

    /// <summary> Gets a read-only view of the values collection. </summary>
    public NativeDictionary<uint, ItemValue, UIntHash>.ReadOnly GetValues() { return _values.AsReadOnly(); }

    /// <summary>
    /// Sets the values field to a new value.
    /// </summary>
    public void SetValues(in NativeDictionary<uint, ItemValue, UIntHash> value)
    {
        // The equality test skips the copy and the dirty mark when nothing changed. The IsCreated
        // check makes the first assignment always run.
        if (!_values.IsCreated || !_values.Equals(value)) {
            // TryCreate allocates only when the map does not exist yet, so _values is there before
            // Assign fills it from value.
            _values.TryCreate(AllocatorKind.Persistent);
            _values.Assign(value);
            // The dirty bit is set on every real change. The api bit follows only when the write
            // context asks for automatic api marking.
            _dirtyMask |= 0b1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 0b1; } } /// <inheritdoc cref="IReadOnlyCollection{T}.Count"/>
    public int ValuesCount => _values.Count;

    /// <summary> Sets the value of the values element at the given key. </summary>
    public void SetValues(in uint key, in ItemValue value) { if (_values.TrySet(key, value)) { _dirtyMask |= 0b1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 0b1; } }

    /// <summary> Does the values collection contain the given key? </summary>
    public bool ContainsValuesKey(in uint key) { return _values.ContainsKey(key); }

    /// <inheritdoc cref="ICollection{T}.Contains(T)"/>
    public bool ContainsValues(in uint key, in ItemValue value) { return _values.Contains(key, value); }


    /// <inheritdoc cref="IReadOnlyDictionary{TKey, TValue}.TryGetValue(TKey, out TValue)"/>
    public bool TryGetValuesValue(in uint key, out ItemValue value) { return _values.TryGetValue(key, out value); }

    /// <inheritdoc cref="ICollection{T}.Add(T)"/>
    public bool AddValues(in uint key, in ItemValue value) { bool changed = _values.Add(key, value); _dirtyMask |= 0b1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 0b1; return changed; }

    /// <inheritdoc cref="ICollection{T}.Clear()"/>
    public void ClearValues() { _values.Clear(); _dirtyMask |= 0b1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 0b1; }

    /// <inheritdoc cref="ICollection{T}.Remove(T)"/>
    public bool RemoveValues(in uint key) { bool changed = _values.Remove(key); _dirtyMask |= 0b1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 0b1; return changed; }

    /// <summary>
    /// Sets the values field from api - does check for changes and records the change time.
    /// </summary>
    private void Values_SetFromApi(NativeDictionary<uint, ItemValue, UIntHash> value, int id)
    {
        // Uses the same change test as SetValues, but the api bit is set without checking
        // AutoMarkApiOnWrite because this path is itself the api write.
        if (!_values.IsCreated || !_values.Equals(value)) {
            _values.TryCreate(AllocatorKind.Persistent);
            _values.Assign(value);
            _dirtyMask |= 0b1;
            _apiMask |= 0b1; }
        // The change time is stamped even when the maps were equal, so the resolver still records
        // this api write at the current observed time.
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ValuesLastChanged = ComponentWriteContext.Current.LastObservedTime;
        
    }

    /// <summary>
    /// Frees the native memory behind _values.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)] 
    public void Dispose()
    {
        // Only the instance map is released here.
        _values.Dispose();
    }

    /// <summary>
    /// Assigns all fields from another instance.
    /// </summary>
    internal void Assign(in ItemValuesComponent value)
    {
        // Goes through SetValues, so copying from another component gets the same change test and
        // dirty marking as any other write.
        SetValues(value._values);
    }
}
