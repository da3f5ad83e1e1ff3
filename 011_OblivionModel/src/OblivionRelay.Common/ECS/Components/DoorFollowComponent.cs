/*
 * Holds a networked door-follow state made of a DoorFollowResult and a followed PlayerId, and
 * tracks which of the two changed so they can be sent as full snapshots or as deltas. Bit 0 of
 * each mask belongs to Result and bit 1 to FollowedPlayer, and setters raise a bit only when a
 * value really differs. WriteDelta ships whatever the dirty mask holds until a caller runs
 * ClearDirty. Tracking reads compare ComponentWriteContext.Current.LastObservedTime with per-field
 * times kept in a separate ChangeComponent and keep the newer write. Writers and readers must
 * agree on order: the Result byte first, then the PlayerId.
 */
#pragma warning disable
using BraviLor.Api.ECS;
using BraviLor.Api.Multiplayer;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
/// <summary>Generated component: DoorFollowComponent</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.NetAndDisk)]
public struct DoorFollowComponent : INetworkedComponent
{
    /// <summary>
    /// Bit 0 marks Result and bit 1 marks FollowedPlayer as changed since the last ClearDirty;
    /// WriteDelta sends exactly these bits, and setting a field to an equal value leaves its bit
    /// untouched.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Same bit layout as _dirtyMask, but raised only for writes counted as API writes: always in
    /// the _SetFromApi methods, and in the public setters only while AutoMarkApiOnWrite is on.
    /// </summary>
    private byte _apiMask;
    /// <summary>
    /// Sent and read as a single byte, so only enum values in 0..255 round-trip unchanged.
    /// </summary>
    private DoorFollowResult _result;
    private PlayerId _followedPlayer;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent()
    {
        return typeof(ChangeComponent);
    }

    /// <summary>
    /// Reads the same bit that the Result setter and SetResultDirty raise.
    /// </summary>
    private bool IsResultDirty()
    {
        return (_dirtyMask & (1 << 0)) != 0;
    }

    /// <summary>
    /// Unlike the Result setter, flags the field without checking whether the value changed.
    /// </summary>
    private void SetResultDirty()
    {
        _dirtyMask |= (byte)(1 << 0);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) { _apiMask |= (byte)(1 << 0); }
    }

    public DoorFollowResult Result
    {
        get { return _result; }
        set {
            // Equal values are ignored, so assigning the current Result neither marks it dirty nor
            // causes a new delta.
            if (_result != value)
            {
                _result = value;
                _dirtyMask |= (byte)(1 << 0);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) { _apiMask |= (byte)(1 << 0); }
            }
        }
    }

    /// <summary>
    /// API write path; the id selects which ChangeComponent the conflict resolver stamps, so later
    /// tracking reads compare against the time of this write.
    /// </summary>
    private void Result_SetFromApi(DoorFollowResult value, int id)
    {
        // Only set dirty and apimask if value changed to avoid races with
        // networked value updates causing feedback loops where each
        // redundant set causes a new delta broadcast round trip.
        if (_result != value)
        {
            _result = value;
            _dirtyMask |= (byte)(1 << 0);
            _apiMask |= (byte)(1 << 0);
        }

        // ALWAYS update the timestamp.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            // Stamping even an unchanged value means an older incoming network value for Result
            // still loses in DeserializeTracking or ReadDeltaTracking.
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResultLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ResultNotifyChanged(int id)
    {
        // Stamps Result with the current observed time without touching the value or either mask;
        // with no resolver nothing happens.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResultLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    private bool IsFollowedPlayerDirty()
    {
        return (_dirtyMask & (1 << 1)) != 0;
    }

    private void SetFollowedPlayerDirty()
    {
        _dirtyMask |= (byte)(1 << 1);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) { _apiMask |= (byte)(1 << 1); }
    }

    public PlayerId FollowedPlayer
    {
        get { return _followedPlayer; }
        set {
            // PlayerId is compared with Equals, so the equality rules of PlayerId decide whether a
            // write counts as a change.
            if (!_followedPlayer.Equals(value))
            {
                _followedPlayer = value;
                _dirtyMask |= (byte)(1 << 1);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) { _apiMask |= (byte)(1 << 1); }
            }
        }
    }

    private void FollowedPlayer_SetFromApi(PlayerId value, int id)
    {
        // Only set dirty and apimask if value changed to avoid races with
        // networked value updates causing feedback loops where each
        // redundant set causes a new delta broadcast round trip.
        if (!_followedPlayer.Equals(value))
        {
            _followedPlayer = value;
            _dirtyMask |= (byte)(1 << 1);
            _apiMask |= (byte)(1 << 1);
        }

        // ALWAYS update the timestamp.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            // FollowedPlayer has its own timestamp, so it and Result resolve conflicts
            // independently.
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FollowedPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FollowedPlayerNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FollowedPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Clears every API bit; the overload below clears one bit, where field is the mask index (0
    /// for Result, 1 for FollowedPlayer).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() { _apiMask = 0; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field) { _apiMask = (byte)(_apiMask & ~(1 << field)); }

    /// <summary>
    /// True while any field still carries an API bit.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Copies the dirty mask, so each field pending for the network is also treated as API-changed;
    /// example: dirty 0b10 gives api 0b10.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() { _apiMask = _dirtyMask; }

    /// <summary>
    /// 3 is both field bits, 0b11.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() { _apiMask = 3; }

    /// <summary>
    /// Each descriptor carries the mask index, a getter, the change-checking setter, the API setter
    /// that passes the entity id on to the ChangeComponent lookup, and a test of the field's API
    /// bit.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<DoorFollowComponent, DoorFollowResult> Result = new(0,
            c => c.Result,
            (ref DoorFollowComponent c, DoorFollowResult v) => { c.Result = v; },
            (ref DoorFollowComponent c, DoorFollowResult v, int e) => { c.Result_SetFromApi(v, e); },
            c => (c._apiMask & (1 << 0)) != 0);

        public static readonly Field<DoorFollowComponent, PlayerId> FollowedPlayer = new(1,
            c => c.FollowedPlayer,
            (ref DoorFollowComponent c, PlayerId v) => { c.FollowedPlayer = v; },
            (ref DoorFollowComponent c, PlayerId v, int e) => { c.FollowedPlayer_SetFromApi(v, e); },
            c => (c._apiMask & (1 << 1)) != 0);
    }

    /// <summary>
    /// Per-field last-change times, kept as a separate ECS component reached through the conflict
    /// resolver by id; a stored time later than the incoming one makes tracking reads drop that
    /// field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("DoorFollowComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint ResultLastChanged;
        public uint FollowedPlayerLastChanged;
    }

    public void Serialize(NetDataWriter writer)
    {
        // The full snapshot has no mask: one byte for Result, then the PlayerId bytes, in the
        // order Deserialize reads them.
        writer.Put((byte)_result);
        _followedPlayer.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        // Goes through the property setters, so fields that differ from the current values get
        // dirty bits, and API bits too while AutoMarkApiOnWrite is on.
        this.Result = (DoorFollowResult)reader.GetByte();
        var followedPlayer_value = new PlayerId();
        followedPlayer_value.Deserialize(reader);
        this.FollowedPlayer = followedPlayer_value;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Last-writer-wins: equal times favour the incoming value, and with no resolver the stored
        // time counts as 0. Example: stored 120 and observed 100 means the byte is read and thrown
        // away.
        if (
            ComponentWriteContext.Current.LastObservedTime >=
            (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ResultLastChanged ?? 0)) // If the incoming time was last, no conflict.
        {
            this.Result = (DoorFollowResult)reader.GetByte();
            if (ComponentWriteContext.Current.ConflictResolver != null)
            {
                // Adopting the incoming time makes later, older updates for this field lose.
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResultLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            //CONFLICT! LWW CONFLICT RESOLUTION.
            reader.GetByte(); //Discard
        }

        // Judged on its own timestamp, so FollowedPlayer can be accepted while Result was dropped,
        // or the reverse.
        if (
            ComponentWriteContext.Current.LastObservedTime >=
            (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FollowedPlayerLastChanged ?? 0)) // If the incoming time was last, no conflict.
        {
            var followedPlayer_value = new PlayerId();
            followedPlayer_value.Deserialize(reader);
            this.FollowedPlayer = followedPlayer_value;
            if (ComponentWriteContext.Current.ConflictResolver != null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FollowedPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            //CONFLICT! LWW CONFLICT RESOLUTION.
            var followedPlayer_value = new PlayerId();
            // The rejected PlayerId is still read in full so the reader stays aligned with any
            // data that follows.
            followedPlayer_value.Deserialize(reader); //Discard
        }
    }


    /// <summary>
    /// WriteDelta does not reset the mask, so until this runs each WriteDelta resends the same
    /// fields.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty() { _dirtyMask = 0; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    /// <summary>
    /// Clears one bit; field is the mask index, 0 for Result and 1 for FollowedPlayer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field) { _dirtyMask = (byte)(_dirtyMask & ~(1 << field)); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask byte goes first, then only flagged fields in bit order. Example: mask 0b01
        // writes the mask and the Result byte, while mask 0 writes the mask alone.
        byte mask = _dirtyMask;
        writer.Put(mask);
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            writer.Put((byte)_result);
        }
        if ((_dirtyMask & (1 << 1)) != 0)
        {
            _followedPlayer.Serialize(writer);
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]

    public void ReadDelta(NetDataReader reader)
    {
        // Uses the sender's mask, not the local one, and must read fields in the order WriteDelta
        // wrote them; applied values go through the setters and become locally dirty.
        byte mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            this.Result = (DoorFollowResult)reader.GetByte();
        }
        if ((mask & (1 << 1)) != 0)
        {
            var followedPlayer_value = new PlayerId();
            followedPlayer_value.Deserialize(reader);
            this.FollowedPlayer = followedPlayer_value;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Same layout as ReadDelta, but each present field passes the last-writer-wins test;
        // fields absent from the mask keep both their value and their timestamp.
        byte mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            if (
                ComponentWriteContext.Current.LastObservedTime >=
                (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ResultLastChanged ?? 0)) // If the incoming time was last, no conflict.
            {
                this.Result = (DoorFollowResult)reader.GetByte();
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ResultLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                //CONFLICT! LWW CONFLICT RESOLUTION.
                reader.GetByte(); //Discard
            }
        }
        if ((mask & (1 << 1)) != 0)
        {
            if (
                ComponentWriteContext.Current.LastObservedTime >=
                (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FollowedPlayerLastChanged ?? 0)) // If the incoming time was last, no conflict.
            {
                var followedPlayer_value = new PlayerId();
                followedPlayer_value.Deserialize(reader);
                this.FollowedPlayer = followedPlayer_value;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FollowedPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                //CONFLICT! LWW CONFLICT RESOLUTION.
                var followedPlayer_value = new PlayerId();
                // Read and dropped so the reader position stays correct.
                followedPlayer_value.Deserialize(reader); //Discard
            }
        }
    }

    /// <summary>
    /// Copies through the setters, so only fields that differ from value get dirty bits; the
    /// ChangeComponent timestamps are not touched.
    /// </summary>
    internal void Assign(in DoorFollowComponent value)
    {
        this.Result = value.Result;
        this.FollowedPlayer = value.FollowedPlayer;
    }
}
