/*
 * Stores a single PlayerId for an entity and exposes it as the component's indexed value. The
 * setter sets bit 0 of the dirty mask on a real change and, when the write context asks, bit 0 of
 * the API mask. The API setter also stamps PlayerIdLastChanged in a ChangeComponent through the
 * conflict resolver. A full snapshot carries only the PlayerId, while a delta carries a mask byte
 * and then the PlayerId if bit 0 is set. The tracking readers skip values older than the stored
 * stamp while still consuming their bytes.
 */
#nullable enable

using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;



/// <summary>
/// There is only one field, so every mask uses bit 0 alone.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[NativeComponent(isFactory: false, isSpecial: false)]
[DeriveINetworkedComponent(SerializableMode.Native | SerializableMode.WriteDeltas | SerializableMode.ForceAlwaysServerAuthority, requireSpecialConstructor: false)]
public struct MainCharacterComponent : IIndexedComponent<PlayerId>, IOwnershipBased, INetworkedComponent, INetSerializable
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Index 0 matches bit 0 in both masks, and the last lambda reads that bit of _apiMask.
        /// </summary>
        public static readonly Field<MainCharacterComponent, PlayerId> PlayerId =
    new(0,
        static c => c.PlayerId,
        static (ref MainCharacterComponent c, PlayerId v) => c.PlayerId = v,
        static (ref MainCharacterComponent c, PlayerId v, int e) => c.PlayerId_SetFromApi(v, e),
        static c => ((c._apiMask >> 0) & 1) != 0);
    }

    // Bit flags (bit N = Nth derived field, in declaration order):
    //   0 = PlayerId

    byte _dirtyMask;
    /// <summary>
    /// _dirtyMask drives WriteDelta and is reset by ClearDirty. _apiMask records writes made
    /// through the API path, or through the setter while AutoMarkApiOnWrite is on, and
    /// ChangedFromApi reports it.
    /// </summary>
    byte _apiMask;

    PlayerId _playerId;

    /// <summary>
    /// Returns the current PlayerId through the property, as the value this component is indexed
    /// by.
    /// </summary>
    public PlayerId GetIndexedValue() => PlayerId;

    /// <summary>
    /// Per-entity timestamp holder, looked up by entity id on the conflict resolver;
    /// PlayerIdLastChanged is its only stamp.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("MainCharacterComponent.ChangeComponent")]
    public struct ChangeComponent: IComponent
    {
        // Last sender-observed timestamp seen on each field, used to resolve
        // stale deltas that arrive after a newer one.
        public uint PlayerIdLastChanged;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(MainCharacterComponent.ChangeComponent);

    bool IsPlayerIdDirty() => (_dirtyMask & 1) != 0;
    void SetPlayerIdDirty() { _dirtyMask |= 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1; }

    public PlayerId PlayerId
    {
        get => _playerId;
        set
        {
            // An equal assignment leaves both masks alone, so no delta is produced.
            if (!_playerId.Equals(value))
            {
                _playerId = value;
                _dirtyMask |= 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
            }
        }
    }
    /// <summary>
    /// Stamps PlayerIdLastChanged with LastObservedTime even when the value is unchanged. A later
    /// delta observed before this time is then dropped by the tracking readers.
    /// </summary>
    void PlayerId_SetFromApi(PlayerId value, int id)
    {
        if (!_playerId.Equals(value))
        {
            _playerId = value;
            _dirtyMask |= 1;
            _apiMask |= 1;
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<MainCharacterComponent.ChangeComponent>(id).PlayerIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    /// <summary>
    /// Only records the stamp, changing neither the value nor the masks; nothing happens when there
    /// is no conflict resolver.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void PlayerIdNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<MainCharacterComponent.ChangeComponent>(id).PlayerIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field) => _apiMask = (byte)(_apiMask & ~(1 << field));

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Copies the dirty mask over the API mask; with a single field, this sets bit 0 exactly when
    /// PlayerId is dirty.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 0b1;

    /// <summary>
    /// The snapshot is just the PlayerId, with no mask byte.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        _playerId.Serialize(writer);
    }

    /// <summary>
    /// Uses the setter, so a differing value marks the field dirty.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        { PlayerId tmp = default; tmp.Deserialize(reader); PlayerId = tmp; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Applies the value when the observed time is at least the stored stamp; a missing
        // resolver compares against 0, so the value is always applied. Otherwise the value is read
        // into a discarded temp so the reader stays positioned.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<MainCharacterComponent.ChangeComponent>(id).PlayerIdLastChanged ?? 0)) { { PlayerId tmp = default; tmp.Deserialize(reader); PlayerId = tmp; } ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<MainCharacterComponent.ChangeComponent>(id).PlayerIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } else { PlayerId tmp = default; tmp.Deserialize(reader); }
    }

    /// <summary>
    /// Writes the mask byte, then the PlayerId if bit 0 is set; the mask is not cleared here.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        byte dirty = _dirtyMask;
        writer.Put(dirty);
        if ((_dirtyMask & 1) != 0) _playerId.Serialize(writer);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // Reads the mask written by WriteDelta; when bit 0 is clear, nothing more is read.
        byte flags = reader.GetByte();
        if ((flags & 1) != 0) { PlayerId tmp = default; tmp.Deserialize(reader); PlayerId = tmp; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        byte flags = reader.GetByte();
        // Uses the same stale-value check as DeserializeTracking, but only when bit 0 is set in
        // the delta.
        if ((flags & 1) != 0) { if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<MainCharacterComponent.ChangeComponent>(id).PlayerIdLastChanged ?? 0)) { { PlayerId tmp = default; tmp.Deserialize(reader); PlayerId = tmp; } ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<MainCharacterComponent.ChangeComponent>(id).PlayerIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } else { PlayerId tmp = default; tmp.Deserialize(reader); } }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    /// <summary>
    /// field is a bit index, and only 0 has an effect here.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask = (byte)(_dirtyMask & ~(1 << field));


    /// <summary>
    /// Uses the setter, so copying an equal PlayerId marks nothing dirty.
    /// </summary>
    internal void Assign(in MainCharacterComponent value)
    {
        PlayerId = value.PlayerId;
    }

}
