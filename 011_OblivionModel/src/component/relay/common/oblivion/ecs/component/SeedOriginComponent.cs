/*
 * Holds two fields for an entity, a seeded count and a persistence flag. It keeps track of which
 * of them changed so they can be sent in full or as deltas over the network, saved and loaded, and
 * merged by per-field timestamps. Each field owns one bit in a dirty mask and a matching bit in an
 * API mask, and the property setters set these bits. WriteDelta writes the dirty mask and then
 * only the dirty fields, and ReadDelta and ReadDeltaTracking read that same layout, so bit order
 * and write order must match on both sides. Tracked reads compare the observed time against a
 * per-entity ChangeComponent and keep the newer value.
 */
using System;
using Friflo.Engine.ECS;
using System.Numerics;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Delta | SerializableMode.Full)]
[DeriveSavableComponent]
public partial struct SeedOriginComponent : IReadyComponent, IServerAuthoritative, INetworkedComponent, ISavableComponent
{
    /// <summary>
    /// Bit 0 is SeededCount and bit 1 is IsPersistent. Bits stay set until ClearDirty is called, so
    /// changes pile up across writes.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Uses the same bit layout as _dirtyMask and flags changes counted as API writes. Fields reads
    /// it per field and ChangedFromApi reads it whole.
    /// </summary>
    private byte _apiMask;
    private int _seededCount;
    /// <summary>
    /// Stored as a byte. IsPersistent treats any non-zero byte as true, and its setter stores only
    /// 0 or 1.
    /// </summary>
    [BoolNativeAccessMethods]
    private byte _isPersistent;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsSeededCountDirty() => (_dirtyMask & 1) != 0;

    private void SetSeededCountDirty()
    {
        _dirtyMask |= 1;
        // Plain property writes set the API bit only when the current write context has
        // AutoMarkApiOnWrite turned on.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1;
    }

    public int SeededCount
    {
        get => _seededCount;
        set
        {
            // Writing an equal value sets no bit, so the field does not show up in the next delta.
            if (_seededCount != value)
            {
                _seededCount = value;
                SetSeededCountDirty();
            }
        }
    }

    /// <summary>
    /// Unlike the setter, this always sets the API bit on a change, and it stamps the change time
    /// even when the value is unchanged.
    /// </summary>
    private void SeededCount_SetFromApi(int value, int id)
    {
        if (_seededCount != value)
        {
            _seededCount = value;
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        SeededCountNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SeededCountNotifyChanged(int id)
    {
        // With no conflict resolver in the current context there is no timestamp to record, so
        // nothing happens.
        var resolver = ComponentWriteContext.Current.ConflictResolver;
        if (resolver != null)
            resolver.GetChangeComponent<ChangeComponent>(id).SeededCountLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsIsPersistentDirty() => (_dirtyMask & 2) != 0;

    private void SetIsPersistentDirty()
    {
        _dirtyMask |= 2;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 2;
    }

    public bool IsPersistent
    {
        get => _isPersistent != 0;
        set
        {
            // The comparison is done on booleans, so a stored byte of 2 counts as true and setting
            // true leaves it untouched.
            if ((_isPersistent != 0) != value)
            {
                _isPersistent = (byte)(value ? 1 : 0);
                SetIsPersistentDirty();
            }
        }
    }

    private void IsPersistent_SetFromApi(bool value, int id)
    {
        if ((_isPersistent != 0) != value)
        {
            _isPersistent = (byte)(value ? 1 : 0);
            _dirtyMask |= 2;
            _apiMask |= 2;
        }
        IsPersistentNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsPersistentNotifyChanged(int id)
    {
        var resolver = ComponentWriteContext.Current.ConflictResolver;
        if (resolver != null)
            resolver.GetChangeComponent<ChangeComponent>(id).IsPersistentLastChanged = ComponentWriteContext.Current.LastObservedTime;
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
        // The field index is the bit position. For example, ClearApiFlag(1) clears only the
        // IsPersistent bit.
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Every field that is dirty becomes flagged as an API change, and any API bit on a field
        // that is not dirty is cleared.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        // 3 is binary 11, which covers both field bits.
        _apiMask = 3;
    }

    public void Serialize(NetDataWriter writer)
    {
        // The full form is always the 4-byte count followed by one byte, in the same order that
        // Deserialize reads them.
        writer.Put(_seededCount);
        writer.Put(_isPersistent);
    }

    public void Deserialize(NetDataReader reader)
    {
        // Reading goes through the setters, so only incoming values that differ set their dirty
        // bits.
        SeededCount = reader.GetInt();
        IsPersistent = reader.GetByte() != 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        ReadSeededCountTracked(reader, id);
        ReadIsPersistentTracked(reader, id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // For example, if only IsPersistent changed, the mask is 2 and the payload is two bytes.
        // With mask 3 it is 1 + 4 + 1 bytes.
        writer.Put(_dirtyMask);
        if ((_dirtyMask & 1) != 0)
            writer.Put(_seededCount);
        if ((_dirtyMask & 2) != 0)
            writer.Put(_isPersistent);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // The mask read from the stream, not the local _dirtyMask, decides which values follow.
        byte mask = reader.GetByte();
        if ((mask & 1) != 0)
            SeededCount = reader.GetInt();
        if ((mask & 2) != 0)
            IsPersistent = reader.GetByte() != 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        byte mask = reader.GetByte();
        if ((mask & 1) != 0)
            ReadSeededCountTracked(reader, id);
        if ((mask & 2) != 0)
            ReadIsPersistentTracked(reader, id);
    }

    private void ReadSeededCountTracked(NetDataReader reader, int id)
    {
        uint observed = ComponentWriteContext.Current.LastObservedTime;
        var resolver = ComponentWriteContext.Current.ConflictResolver;
        // With no resolver, lastChanged is 0, so every incoming value passes the check below.
        uint lastChanged = resolver == null ? 0 : resolver.GetChangeComponent<ChangeComponent>(id).SeededCountLastChanged;
        // For example, a local change stamped 50 beats an update observed at 40. An update
        // observed at 50 or later overwrites it, so ties go to the incoming value.
        if (observed >= lastChanged)
        {
            SeededCount = reader.GetInt();
            SeededCountNotifyChanged(id);
        }
        else
        {
            // The rejected value is still read so that the reader stays aligned on the next field.
            reader.GetInt();
        }
    }

    private void ReadIsPersistentTracked(NetDataReader reader, int id)
    {
        uint observed = ComponentWriteContext.Current.LastObservedTime;
        var resolver = ComponentWriteContext.Current.ConflictResolver;
        uint lastChanged = resolver == null ? 0 : resolver.GetChangeComponent<ChangeComponent>(id).IsPersistentLastChanged;
        if (observed >= lastChanged)
        {
            IsPersistent = reader.GetByte() != 0;
            IsPersistentNotifyChanged(id);
        }
        else
        {
            reader.GetByte();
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
        // Uses the same bit-position indexing as ClearApiFlag(int).
        _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    }

    internal void Assign(in SeedOriginComponent value)
    {
        // Copies through the setters, so only fields that differ get dirty bits. The source's
        // masks are not copied.
        SeededCount = value.SeededCount;
        IsPersistent = value.IsPersistent;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "SeedOriginComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("SeededCount");
        writer.Write(_seededCount);
        writer.Name("IsPersistent");
        // Writes the raw stored byte, not a normalized bool.
        writer.Write(_isPersistent);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        // Each name is optional, and a missing one keeps the current value. Direct field writes
        // set no dirty or API bits.
        reader.BeginObject();
        if (reader.TryName("SeededCount"))
            _seededCount = reader.ReadInt();
        if (reader.TryName("IsPersistent"))
            _isPersistent = reader.ReadByte();
        reader.EndObject();
    }

    /// <summary>
    /// Change tracking component for field-level timestamp tracking.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("SeedOriginComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// Holds LastObservedTime values. The tracked reads compare them, and the NotifyChanged
        /// methods write them.
        /// </summary>
        public uint SeededCountLastChanged;
        public uint IsPersistentLastChanged;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Index 0 matches bit 0 in both masks. The last delegate reports whether this field's API
        /// bit is set.
        /// </summary>
        public static readonly Field<SeedOriginComponent, int> SeededCount = new(
            0,
            c => c.SeededCount,
            (ref SeedOriginComponent c, int v) => c.SeededCount = v,
            static (ref SeedOriginComponent c, int v, int id) => c.SeededCount_SetFromApi(v, id),
            static c => (c._apiMask & 1) != 0
        );
        /// <summary>
        /// Index 1 matches bit 1 in both masks.
        /// </summary>
        public static readonly Field<SeedOriginComponent, bool> IsPersistent = new(
            1,
            c => c.IsPersistent,
            (ref SeedOriginComponent c, bool v) => c.IsPersistent = v,
            static (ref SeedOriginComponent c, bool v, int id) => c.IsPersistent_SetFromApi(v, id),
            static c => (c._apiMask & 2) != 0
        );
    }

}
