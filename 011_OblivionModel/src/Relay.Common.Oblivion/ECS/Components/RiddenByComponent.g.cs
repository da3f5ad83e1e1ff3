using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct RiddenByComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;
    private PlayerId _rider;
    private uint _riderRefId;

    private bool IsRiderDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetRiderDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public partial PlayerId Rider
    {
        get => _rider;
        set { if (!_rider.Equals(value)) { _rider = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void Rider_SetFromApi(PlayerId value, int id)
    {
        if (!_rider.Equals(value)) { _rider = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void RiderNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsRiderRefIdDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetRiderRefIdDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public partial uint RiderRefId
    {
        get => _riderRefId;
        set { if (_riderRefId != value) { _riderRefId = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void RiderRefId_SetFromApi(uint value, int id)
    {
        if (_riderRefId != value) { _riderRefId = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void RiderRefIdNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        _apiMask &= (byte)~(1 << field);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        _apiMask = 0b11;
    }

    public void Serialize(NetDataWriter writer)
    {
        _rider.Serialize(writer);
        writer.Put(_riderRefId);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = default(PlayerId); __v.Deserialize(reader); Rider = __v; }
        { var __v = reader.GetUInt(); RiderRefId = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = default(PlayerId); __v.Deserialize(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderLastChanged ?? 0)) { Rider = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetUInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderRefIdLastChanged ?? 0)) { RiderRefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { _rider.Serialize(writer); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(_riderRefId); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = default(PlayerId); __v.Deserialize(reader); Rider = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetUInt(); RiderRefId = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = default(PlayerId); __v.Deserialize(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderLastChanged ?? 0)) { Rider = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetUInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderRefIdLastChanged ?? 0)) { RiderRefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RiderRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        _dirtyMask &= (byte)~(1 << field);
    }

    internal void Assign(in RiddenByComponent value)
    {
        Rider = value.Rider;
        RiderRefId = value.RiderRefId;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<RiddenByComponent, PlayerId> Rider = new Field<RiddenByComponent, PlayerId>(
            0,
            static c => c.Rider,
            static (ref RiddenByComponent c, PlayerId v) => c.Rider = v,
            static (ref RiddenByComponent c, PlayerId v, int id) => c.Rider_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<RiddenByComponent, uint> RiderRefId = new Field<RiddenByComponent, uint>(
            1,
            static c => c.RiderRefId,
            static (ref RiddenByComponent c, uint v) => c.RiderRefId = v,
            static (ref RiddenByComponent c, uint v, int id) => c.RiderRefId_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
    }
}
public partial struct RiddenByComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("RiddenByComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint RiderLastChanged;
        public uint RiderRefIdLastChanged;
    }
}
