/*
 * Stores a FormId key and a leveled flag for an entity, tracking per-field changes in two bit
 * masks so the state can be sent whole or as deltas over LiteNetLib and written to saves. The
 * property setters set a field's dirty bit only when the value really changes, and set its API bit
 * when the current ComponentWriteContext asks for it. The API setters also stamp a per-field
 * timestamp in a ChangeComponent fetched from the conflict resolver. The tracking readers compare
 * the incoming observed time against those stamps and drop stale fields while still consuming
 * their bytes. Save reads write the backing fields directly, bypassing all change tracking.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;



/// <summary>
/// Each setter reads ComponentWriteContext.Current at the moment of the write, so the masks it sets
/// and the timestamps it records depend on the context active at that time.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Native | SerializableMode.WriteDeltas | SerializableMode.ForceAlwaysServerAuthority)]
[DeriveSavableComponent]
public struct LockSeedOriginComponent : INetworkedComponent, INetSerializable, ISavableComponent, IServerAuthoritative
{
    /// <summary>
    /// Field descriptors that pair each field's bit index with a getter, a plain setter, an API
    /// setter that also takes an entity id, and a test of that field's API bit. The constructor
    /// index matches the bit used in both masks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<LockSeedOriginComponent, FormId> Key =
            new(0,
                static c => c.Key,
                static (ref LockSeedOriginComponent c, FormId v) => c.Key = v,
                static (ref LockSeedOriginComponent c, FormId v, int e) => c.Key_SetFromApi(v, e),
                static c => ((c._apiMask >> 0) & 1) != 0);
        public static readonly Field<LockSeedOriginComponent, bool> IsLeveled =
            new(1,
                static c => c.IsLeveled,
                static (ref LockSeedOriginComponent c, bool v) => c.IsLeveled = v,
                static (ref LockSeedOriginComponent c, bool v, int e) => c.IsLeveled_SetFromApi(v, e),
                static c => ((c._apiMask >> 1) & 1) != 0);
    }

    // Bit flags (bit N = Nth derived field, in declaration order):
    //   0 = Key
    //   1 = IsLeveled

    byte _dirtyMask;
    /// <summary>
    /// _dirtyMask collects the fields changed since the last ClearDirty and drives WriteDelta.
    /// _apiMask collects the fields written through the API path, or through any setter while
    /// AutoMarkApiOnWrite is on. Only bits 0 and 1 are used.
    /// </summary>
    byte _apiMask;

    FormId _key;
    /// <summary>
    /// Kept as a byte: the IsLeveled getter treats any nonzero value as true, while both setters
    /// store only 0 or 1.
    /// </summary>
    [BoolNativeAccessMethods]
    byte _isLeveled;

    /// <summary>
    /// Separate ECS component holding one timestamp per field, fetched from the conflict resolver
    /// by entity id. The tracking readers compare LastObservedTime against these stamps to decide
    /// whether an incoming value is new enough to apply.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("LockSeedOriginComponent.ChangeComponent")]
    public struct ChangeComponent: IComponent
    {
        // Last sender-observed timestamp seen on each field, used to resolve
        // stale deltas that arrive after a newer one.
        public uint KeyLastChanged;
        public uint IsLeveledLastChanged;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(LockSeedOriginComponent.ChangeComponent);

    bool IsKeyDirty() => (_dirtyMask & 1) != 0;
    void SetKeyDirty() { _dirtyMask |= 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1; }

    public FormId Key
    {
        get => _key;
        set
        {
            // Assigning an equal value changes nothing, so repeated identical writes never produce
            // a delta.
            if (!_key.Equals(value))
            {
                _key = value;
                _dirtyMask |= 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
            }
        }
    }
    /// <summary>
    /// On a real change this sets the API bit unconditionally, unlike the plain setter. It also
    /// stamps KeyLastChanged even when the value is equal, so a later delta observed before this
    /// time is skipped by the tracking readers.
    /// </summary>
    void Key_SetFromApi(FormId value, int id)
    {
        if (!_key.Equals(value))
        {
            _key = value;
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).KeyLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    /// <summary>
    /// Only stamps the timestamp and leaves the value and masks untouched. With no conflict
    /// resolver, the null-conditional makes the call a no-op.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void KeyNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).KeyLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    bool IsIsLeveledDirty() => (_dirtyMask & 2) != 0;
    void SetIsLeveledDirty() { _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; }

    public bool IsLeveled
    {
        get => _isLeveled != 0;
        set
        {
            // Compares the normalized stored flag with the new value, so a raw byte of 2 loaded by
            // ReadSave counts as equal to true.
            if ((_isLeveled != 0) != value)
            {
                _isLeveled = value ? (byte)1 : (byte)0;
                _dirtyMask |= 2;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2;
            }
        }
    }
    /// <summary>
    /// Same logic as Key_SetFromApi, applied to bit 1 and IsLeveledLastChanged.
    /// </summary>
    void IsLeveled_SetFromApi(bool value, int id)
    {
        if ((_isLeveled != 0) != value)
        {
            _isLeveled = value ? (byte)1 : (byte)0;
            _dirtyMask |= 2;
            _apiMask |= 2;
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).IsLeveledLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsLeveledNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).IsLeveledLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;

    /// <summary>
    /// field is the bit index from the Fields descriptors; for example, ClearApiFlag(1) on a mask
    /// of 0b11 leaves 0b01.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field) => _apiMask = (byte)(_apiMask & ~(1 << field));

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Replaces the API mask with the dirty mask rather than merging the two, so API bits for
    /// fields that are not dirty are dropped.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    /// <summary>
    /// 0b11 covers exactly the two fields; a new field needs its own bit added here.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 0b11;

    /// <summary>
    /// Writes a full snapshot in a fixed order, Key then IsLeveled, with no mask byte; Deserialize
    /// reads the same order.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        _key.Serialize(writer);
        writer.Put(_isLeveled);
    }

    /// <summary>
    /// Goes through the property setters, so any field whose value differs becomes dirty and may
    /// also gain its API bit.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        { FormId tmp = default; tmp.Deserialize(reader); Key = tmp; }
        { byte tmp = 0; tmp = reader.GetByte(); IsLeveled = tmp != 0; }
    }

    /// <summary>
    /// Full-snapshot reader that applies each field only if the current observed time is not older
    /// than that field's stored stamp.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // The test is >=, so a tie is applied. Without a conflict resolver the stamp reads as 0,
        // and the uint comparison always applies the value. The else branch still deserializes
        // into a discarded temp so the reader stays aligned for the next field.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).KeyLastChanged ?? 0)) { { FormId tmp = default; tmp.Deserialize(reader); Key = tmp; } ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).KeyLastChanged = ComponentWriteContext.Current.LastObservedTime; } else { FormId tmp = default; tmp.Deserialize(reader); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).IsLeveledLastChanged ?? 0)) { { byte tmp = 0; tmp = reader.GetByte(); IsLeveled = tmp != 0; } ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).IsLeveledLastChanged = ComponentWriteContext.Current.LastObservedTime; } else { reader.GetByte(); }
    }

    /// <summary>
    /// The delta layout is the dirty-mask byte followed by only the dirty fields, in bit order. For
    /// example, a mask of 2 writes the byte 2 and then the single IsLeveled byte. _dirtyMask is
    /// left unchanged here; ClearDirty resets it.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        byte dirty = _dirtyMask;
        writer.Put(dirty);
        if ((_dirtyMask & 1) != 0) _key.Serialize(writer);
        if ((_dirtyMask & 2) != 0) writer.Put(_isLeveled);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // When a bit in flags is clear, that field and its bytes are skipped, so the read order
        // must mirror WriteDelta exactly.
        byte flags = reader.GetByte();
        if ((flags & 1) != 0) { FormId tmp = default; tmp.Deserialize(reader); Key = tmp; }
        if ((flags & 2) != 0) { byte tmp = 0; tmp = reader.GetByte(); IsLeveled = tmp != 0; }
    }

    /// <summary>
    /// Combines ReadDelta's mask check with the per-field timestamp check from DeserializeTracking.
    /// A stale field is still read off the stream and then discarded.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        byte flags = reader.GetByte();
        if ((flags & 1) != 0) { if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).KeyLastChanged ?? 0)) { { FormId tmp = default; tmp.Deserialize(reader); Key = tmp; } ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).KeyLastChanged = ComponentWriteContext.Current.LastObservedTime; } else { FormId tmp = default; tmp.Deserialize(reader); } }
        if ((flags & 2) != 0) { if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).IsLeveledLastChanged ?? 0)) { { byte tmp = 0; tmp = reader.GetByte(); IsLeveled = tmp != 0; } ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<LockSeedOriginComponent.ChangeComponent>(id).IsLeveledLastChanged = ComponentWriteContext.Current.LastObservedTime; } else { reader.GetByte(); } }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    /// <summary>
    /// Uses the same bit indexing as ClearApiFlag(int).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask = (byte)(_dirtyMask & ~(1 << field));


    /// <summary>
    /// Goes through the setters, so only the fields whose values differ are marked dirty.
    /// </summary>
    internal void Assign(in LockSeedOriginComponent value)
    {
        Key = value.Key;
        IsLeveled = value.IsLeveled;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "LockSeedOriginComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    /// <summary>
    /// Writes a named object, storing IsLeveled as its raw byte. ReadSave looks the fields up by
    /// these same names.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Key");
        _key.WriteSave(writer, context);
        writer.Name("IsLeveled");
        writer.Write(_isLeveled);
        writer.EndObject();
    }

    /// <summary>
    /// Writes the backing fields directly, so loading a save sets no dirty or API bits and records
    /// no timestamps. If a name is absent, that field keeps its current value.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Key")) _key.ReadSave(reader, context);
        if (reader.TryName("IsLeveled")) _isLeveled = reader.ReadByte();
        reader.EndObject();
    }

}
