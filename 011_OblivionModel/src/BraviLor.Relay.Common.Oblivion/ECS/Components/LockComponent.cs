/*
 * Holds a lock's level and locked flag and keeps track of which of the two has changed, so the
 * component can be sent over the network in full or as deltas, saved and loaded, and checked
 * against per-field timestamps. Each field owns one bit in two masks: bit 0 for Level and bit 1
 * for IsLocked. _dirtyMask records value changes, and _apiMask records changes counted as API
 * writes. Setters, the SetFromApi paths and the tracking readers all consult
 * ComponentWriteContext.Current, and the tracking readers compare its LastObservedTime with the
 * timestamps held in the nested ChangeComponent. Every writer and reader must keep the same order:
 * Level as an int, then IsLocked as a byte.
 */
using System;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

#region BraviLor.Api_SourceGen
[DeriveINetworkedComponent((SerializableMode)13, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public struct LockComponent : IServerAuthoritative, IMappingContext<Friflo.Engine.ECS.Entity>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable, ISavableComponent, ISaveSerializable
{
    #region SynchronizedComponent
    /// <summary>
    /// Bit 0 is set when Level changes and bit 1 when IsLocked changes; WriteDelta sends exactly
    /// these fields, and only ClearDirty resets the bits.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Uses the same bit layout as _dirtyMask; the Fields entries test it per field, and
    /// ChangedFromApi is true while any bit remains.
    /// </summary>
    private byte _apiMask;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsLevelDirty() => (_dirtyMask & 1) != 0;
    /// <summary>
    /// Sets the Level bit even if the value is unchanged, and follows AutoMarkApiOnWrite the same
    /// way the property setter does.
    /// </summary>
    private void SetLevelDirty()
    {
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 1;
    }
    public int Level
    {
        readonly get => _level;
        set
        {
            // Writing a value equal to the current one leaves both masks alone, so assigning 5
            // over 5 produces no delta.
            if (_level != value)
            {
                _level = value;
                _dirtyMask |= 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 1;
            }
        }
    }

    /// <summary>
    /// Sets the API bit whenever the value changes, regardless of AutoMarkApiOnWrite. It stamps
    /// LastObservedTime as the field's change time even when the value is unchanged, so the
    /// tracking readers later reject updates observed before that time.
    /// </summary>
    private void Level_SetFromApi(int value, int id)
    {
        if (_level != value)
        {
            _level = value;
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void LevelNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Backing field; ReadSave writes it directly, which bypasses both masks.
    /// </summary>
    private int _level;

    private bool IsIsLockedDirty() => (_dirtyMask & 2) != 0;
    private void SetIsLockedDirty()
    {
        _dirtyMask |= 2;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 2;
    }
    public bool IsLocked
    {
        // Any nonzero byte reads as true, including values other than 1 loaded by ReadSave.
        readonly get => _isLocked != 0;
        set
        {
            if ((_isLocked != 0) != value)
            {
                // Storing only 0 or 1 keeps the comparison above and the serialized byte
                // consistent.
                _isLocked = value ? (byte)1 : (byte)0;
                _dirtyMask |= 2;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 2;
            }
        }
    }

    /// <summary>
    /// Same rules as Level_SetFromApi, applied to bit 1 and IsLockedLastChanged.
    /// </summary>
    private void IsLocked_SetFromApi(bool value, int id)
    {
        if ((_isLocked != 0) != value)
        {
            _isLocked = value ? (byte)1 : (byte)0;
            _dirtyMask |= 2;
            _apiMask |= 2;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsLockedLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsLockedNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsLockedLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [BoolNativeAccessMethods]
    private byte _isLocked;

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
        // The field argument is a bit index: 0 for Level, 1 for IsLocked. For example, field 1
        // computes ~(1 << 1) = ~2, so a mask of 3 becomes 1.
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Every field changed since the last ClearDirty now counts as an API change, and any API
        // bit not present in _dirtyMask is dropped.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        // The value 3 sets both bits, covering both fields.
        _apiMask = 3;
    }

    /// <summary>
    /// Always writes both fields with no mask; Deserialize reads them back in the same order.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_level);
        writer.Put(_isLocked);
    }

    public void Deserialize(NetDataReader reader)
    {
        { int v = 0; v = reader.GetInt(); Level = v; }
        { byte v = 0; v = reader.GetByte(); IsLocked = v != 0; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // The incoming value is applied only when the current observed time is at least the
        // field's last change time. For example, if the stored time is 120, a packet observed at
        // 100 is skipped, and one observed at 130 is applied and restamped to 130. With no
        // ConflictResolver the limit is 0.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged ?? 0))
        {
            { int v = 0; v = reader.GetInt(); Level = v; }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // A rejected value is still read so the reader ends up positioned on the next field.
            reader.GetInt();
        }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsLockedLastChanged ?? 0))
        {
            { byte v = 0; v = reader.GetByte(); IsLocked = v != 0; }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsLockedLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetByte();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // Layout is one mask byte, then Level if bit 0 is set, then IsLocked if bit 1 is set. For
        // example, a mask of 2 writes 2 bytes. Nothing is cleared here.
        byte mask = _dirtyMask;
        writer.Put(mask);
        if ((_dirtyMask & 1) != 0)
            writer.Put(_level);
        if ((_dirtyMask & 2) != 0)
            writer.Put(_isLocked);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // Fields whose bit is absent keep their current values.
        byte mask = reader.GetByte();
        if ((mask & 1) != 0)
        {
            { int v = 0; v = reader.GetInt(); Level = v; }
        }
        if ((mask & 2) != 0)
        {
            { byte v = 0; v = reader.GetByte(); IsLocked = v != 0; }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Same layout as ReadDelta, but each field present in the mask also passes the timestamp
        // check used in DeserializeTracking.
        byte mask = reader.GetByte();
        if ((mask & 1) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged ?? 0))
            {
                { int v = 0; v = reader.GetInt(); Level = v; }
                if (ComponentWriteContext.Current.ConflictResolver != null)
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Skipped to keep the stream aligned with the mask.
                reader.GetInt();
            }
        }
        if ((mask & 2) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsLockedLastChanged ?? 0))
            {
                { byte v = 0; v = reader.GetByte(); IsLocked = v != 0; }
                if (ComponentWriteContext.Current.ConflictResolver != null)
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsLockedLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetByte();
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        // Without this call after sending, WriteDelta resends the same fields.
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    }

    /// <summary>
    /// Copies through the setters, so only fields that differ from value get marked dirty.
    /// </summary>
    internal void Assign(in LockComponent value)
    {
        Level = value.Level;
        IsLocked = value.IsLocked;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Index 0 matches bit 0. Each entry takes a getter, a plain setter, an API setter taking
        /// an id, and a test of the field's API bit.
        /// </summary>
        public static readonly Api.Mapping.Data.Field<LockComponent, int> Level = new(0, static c => c.Level,
            static (ref LockComponent c, int v) => c.Level = v,
            static (ref LockComponent c, int v, int id) => c.Level_SetFromApi(v, id),
            static c => (c._apiMask & (1 << 0)) != 0);
        public static readonly Api.Mapping.Data.Field<LockComponent, bool> IsLocked = new(1, static c => c.IsLocked,
            static (ref LockComponent c, bool v) => c.IsLocked = v,
            static (ref LockComponent c, bool v, int id) => c.IsLocked_SetFromApi(v, id),
            static c => (c._apiMask & (1 << 1)) != 0);
    }

    /// <summary>
    /// Holds per-entity change timestamps as a separate component; the ConflictResolver looks it up
    /// by id for the tracking readers and the SetFromApi paths.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("LockComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint LevelLastChanged;
        public uint IsLockedLastChanged;
    }
    #endregion SynchronizedComponent

    #region ReadyComponent
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "LockComponent";
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        // Writes the raw backing values under names, so the layout is independent of the network
        // order.
        writer.BeginObject();
        writer.Name("Level"); writer.Write(_level);
        writer.Name("IsLocked"); writer.Write(_isLocked);
        writer.EndObject();
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        // Assigns the backing fields directly, so loading marks nothing dirty. When TryName does
        // not match, that field keeps its current value.
        reader.BeginObject();
        if (reader.TryName("Level")) { _level = reader.ReadInt(); }
        if (reader.TryName("IsLocked")) { _isLocked = reader.ReadByte(); }
        reader.EndObject();
    }
    #endregion ReadyComponent
}
#endregion BraviLor.Api_SourceGen
