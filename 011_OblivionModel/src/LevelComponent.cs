/*
 * Holds one networked, savable ushort level for an ECS entity and tracks its changes with bit 0 of
 * two masks: a dirty mask for network deltas and an api mask for API-originated changes. The Level
 * setter sets these bits only when the value actually differs. Tracking reads check a per-entity
 * ChangeComponent timestamp from the context's conflict resolver, and they apply incoming data
 * only if the observed time is not older. Saves store the value under a single name.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Api.Generators;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Manual, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public struct LevelComponent : INetworkedComponent, IReadyComponent, IOwnershipBased, ISavableComponent
{
    /// <summary>
    /// Bit 0 means Level changed since the last ClearDirty; WriteDelta sends this mask and the
    /// delta readers test the same bit.
    /// </summary>
    private byte _dirtyMask;
    private byte _apiMask;
    private ushort _level;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsLevelDirty() => (_dirtyMask & (1 << 0)) != 0;

    private void SetLevelDirty()
    {
        _dirtyMask |= (1 << 0);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (1 << 0);
        }
    }

    public ushort Level
    {
        get => _level;
        set
        {
            // Assigning an equal value leaves both masks untouched, so it never produces a delta.
            if (_level != value)
            {
                _level = value;
                _dirtyMask |= (1 << 0);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= (1 << 0);
                }
            }
        }
    }

    /// <summary>
    /// Unlike the setter, this always sets the api bit on a change, and it records the change time
    /// even when the value was equal.
    /// </summary>
    private void Level_SetFromApi(ushort value, int id)
    {
        if (_level != value)
        {
            _level = value;
            _dirtyMask |= (1 << 0);
            _apiMask |= (1 << 0);
        }
        MarkLevelChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void LevelNotifyChanged(int id)
    {
        MarkLevelChanged(id);
    }

    private static void MarkLevelChanged(int id)
    {
        IChangeTrackingStore resolver = ComponentWriteContext.Current.ConflictResolver;
        if (resolver != null)
        {
            // Stamps the entity's ChangeComponent with the context's last observed time, so later
            // tracked reads with an earlier time are skipped.
            resolver.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    private static bool IsLevelNewer(int id)
    {
        uint observed = ComponentWriteContext.Current.LastObservedTime;
        IChangeTrackingStore resolver = ComponentWriteContext.Current.ConflictResolver;
        // With no resolver, the stored time counts as 0, so every observed time passes.
        uint lastChanged = resolver == null ? 0u : resolver.GetChangeComponent<ChangeComponent>(id).LevelLastChanged;
        // Ties win: observed 10 against stored 10 returns true, so the incoming value is applied.
        return observed >= lastChanged;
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
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Copies the dirty bits, so only fields pending in a delta count as API changes.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        _apiMask = 1;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_level);
    }

    public void Deserialize(NetDataReader reader)
    {
        // Goes through the setter, so a differing value marks dirty and may set the api bit.
        Level = reader.GetUShort();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        if (IsLevelNewer(id))
        {
            Level = reader.GetUShort();
            MarkLevelChanged(id);
        }
        else
        {
            // The value is read and discarded to keep the reader positioned for what follows.
            reader.GetUShort();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask goes before the value; ReadDelta reads this byte, then the ushort only if bit 0
        // is set, so both sides must keep this order.
        writer.Put(_dirtyMask);
        if (IsLevelDirty())
        {
            writer.Put(_level);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        if ((reader.GetByte() & (1 << 0)) != 0)
        {
            Level = reader.GetUShort();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        if ((reader.GetByte() & (1 << 0)) == 0)
        {
            // When bit 0 is clear, no value follows the mask, so nothing more is read.
            return;
        }
        if (IsLevelNewer(id))
        {
            Level = reader.GetUShort();
            MarkLevelChanged(id);
        }
        else
        {
            reader.GetUShort();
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
        _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
    }

    internal void Assign(in LevelComponent value)
    {
        Level = value.Level;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "LevelComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Level");
        writer.Write(_level);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Level"))
        {
            // Writes the field directly and bypasses the setter, so loading sets no dirty or api
            // bits; a missing name keeps the current value.
            _level = reader.ReadUShort();
        }
        reader.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Index 0 matches the mask bit, and the last delegate reports whether that api bit is set.
        /// </summary>
        public static readonly Field<LevelComponent, ushort> Level = new Field<LevelComponent, ushort>(
            0,
            c => c.Level,
            (ref LevelComponent c, ushort v) => c.Level = v,
            (ref LevelComponent c, ushort v, int id) => c.Level_SetFromApi(v, id),
            c => (c._apiMask & (1 << 0)) != 0);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("LevelComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// Time of the last accepted Level change, which IsLevelNewer compares with the observed
        /// time.
        /// </summary>
        public uint LevelLastChanged;
    }
}
