using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct SummonedByComponent : INetworkedComponent, INetSerializable
{
    private bool IsRequesterDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetRequesterDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public PlayerId Requester
    {
        readonly get => _requester;
        set { if (!_requester.Equals(value)) { _requester = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void Requester_SetFromApi(PlayerId value, int id)
    {
        if (!_requester.Equals(value)) { _requester = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequesterLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void RequesterNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequesterLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsMasterPlayerDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetMasterPlayerDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public PlayerId MasterPlayer
    {
        readonly get => _masterPlayer;
        set { if (!_masterPlayer.Equals(value)) { _masterPlayer = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void MasterPlayer_SetFromApi(PlayerId value, int id)
    {
        if (!_masterPlayer.Equals(value)) { _masterPlayer = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void MasterPlayerNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsMasterRefIdDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetMasterRefIdDirty() { _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); }
    public uint MasterRefId
    {
        readonly get => _masterRefId;
        set { if (_masterRefId != value) { _masterRefId = value; _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); } }
    }
    private void MasterRefId_SetFromApi(uint value, int id)
    {
        if (_masterRefId != value) { _masterRefId = value; _dirtyMask |= 1 << 2; _apiMask |= (byte)(1 << 2); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void MasterRefIdNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsRequestIdDirty() => (_dirtyMask & (1 << 3)) != 0;
    private void SetRequestIdDirty() { _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); }
    public uint RequestId
    {
        readonly get => _requestId;
        set { if (_requestId != value) { _requestId = value; _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); } }
    }
    private void RequestId_SetFromApi(uint value, int id)
    {
        if (_requestId != value) { _requestId = value; _dirtyMask |= 1 << 3; _apiMask |= (byte)(1 << 3); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequestIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void RequestIdNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequestIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsExpiresDirty() => (_dirtyMask & (1 << 4)) != 0;
    private void SetExpiresDirty() { _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); }
    public bool Expires
    {
        readonly get => _expires;
        set { if (_expires != value) { _expires = value; _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); } }
    }
    private void Expires_SetFromApi(bool value, int id)
    {
        if (_expires != value) { _expires = value; _dirtyMask |= 1 << 4; _apiMask |= (byte)(1 << 4); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void ExpiresNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsExpiresAtMsDirty() => (_dirtyMask & (1 << 5)) != 0;
    private void SetExpiresAtMsDirty() { _dirtyMask |= 1 << 5; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 5); }
    public long ExpiresAtMs
    {
        readonly get => _expiresAtMs;
        set { if (_expiresAtMs != value) { _expiresAtMs = value; _dirtyMask |= 1 << 5; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 5); } }
    }
    private void ExpiresAtMs_SetFromApi(long value, int id)
    {
        if (_expiresAtMs != value) { _expiresAtMs = value; _dirtyMask |= 1 << 5; _apiMask |= (byte)(1 << 5); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresAtMsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void ExpiresAtMsNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresAtMsLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        _apiMask = 0b111111;
    }

    public void Serialize(NetDataWriter writer)
    {
        _requester.Serialize(writer);
        _masterPlayer.Serialize(writer);
        writer.Put(_masterRefId);
        writer.Put(_requestId);
        writer.Put(_expires);
        writer.Put(_expiresAtMs);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = default(PlayerId); __v.Deserialize(reader); Requester = __v; }
        { var __v = default(PlayerId); __v.Deserialize(reader); MasterPlayer = __v; }
        { var __v = reader.GetUInt(); MasterRefId = __v; }
        { var __v = reader.GetUInt(); RequestId = __v; }
        { var __v = reader.GetBool(); Expires = __v; }
        { var __v = reader.GetLong(); ExpiresAtMs = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = default(PlayerId); __v.Deserialize(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequesterLastChanged ?? 0)) { Requester = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequesterLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = default(PlayerId); __v.Deserialize(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterPlayerLastChanged ?? 0)) { MasterPlayer = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetUInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterRefIdLastChanged ?? 0)) { MasterRefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetUInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequestIdLastChanged ?? 0)) { RequestId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequestIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetBool(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresLastChanged ?? 0)) { Expires = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetLong(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresAtMsLastChanged ?? 0)) { ExpiresAtMs = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresAtMsLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { _requester.Serialize(writer); }
        if ((_dirtyMask & (1 << 1)) != 0) { _masterPlayer.Serialize(writer); }
        if ((_dirtyMask & (1 << 2)) != 0) { writer.Put(_masterRefId); }
        if ((_dirtyMask & (1 << 3)) != 0) { writer.Put(_requestId); }
        if ((_dirtyMask & (1 << 4)) != 0) { writer.Put(_expires); }
        if ((_dirtyMask & (1 << 5)) != 0) { writer.Put(_expiresAtMs); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = default(PlayerId); __v.Deserialize(reader); Requester = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = default(PlayerId); __v.Deserialize(reader); MasterPlayer = __v; }
        if ((mask & (1 << 2)) != 0) { var __v = reader.GetUInt(); MasterRefId = __v; }
        if ((mask & (1 << 3)) != 0) { var __v = reader.GetUInt(); RequestId = __v; }
        if ((mask & (1 << 4)) != 0) { var __v = reader.GetBool(); Expires = __v; }
        if ((mask & (1 << 5)) != 0) { var __v = reader.GetLong(); ExpiresAtMs = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = default(PlayerId); __v.Deserialize(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequesterLastChanged ?? 0)) { Requester = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequesterLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = default(PlayerId); __v.Deserialize(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterPlayerLastChanged ?? 0)) { MasterPlayer = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 2)) != 0)
        {
            var __v = reader.GetUInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterRefIdLastChanged ?? 0)) { MasterRefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MasterRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 3)) != 0)
        {
            var __v = reader.GetUInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequestIdLastChanged ?? 0)) { RequestId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RequestIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 4)) != 0)
        {
            var __v = reader.GetBool();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresLastChanged ?? 0)) { Expires = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 5)) != 0)
        {
            var __v = reader.GetLong();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresAtMsLastChanged ?? 0)) { ExpiresAtMs = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ExpiresAtMsLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in SummonedByComponent value)
    {
        Requester = value.Requester;
        MasterPlayer = value.MasterPlayer;
        MasterRefId = value.MasterRefId;
        RequestId = value.RequestId;
        Expires = value.Expires;
        ExpiresAtMs = value.ExpiresAtMs;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<SummonedByComponent, PlayerId> Requester = new Field<SummonedByComponent, PlayerId>(
            0,
            static c => c.Requester,
            static (ref SummonedByComponent c, PlayerId v) => c.Requester = v,
            static (ref SummonedByComponent c, PlayerId v, int id) => c.Requester_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<SummonedByComponent, PlayerId> MasterPlayer = new Field<SummonedByComponent, PlayerId>(
            1,
            static c => c.MasterPlayer,
            static (ref SummonedByComponent c, PlayerId v) => c.MasterPlayer = v,
            static (ref SummonedByComponent c, PlayerId v, int id) => c.MasterPlayer_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
        public static readonly Field<SummonedByComponent, uint> MasterRefId = new Field<SummonedByComponent, uint>(
            2,
            static c => c.MasterRefId,
            static (ref SummonedByComponent c, uint v) => c.MasterRefId = v,
            static (ref SummonedByComponent c, uint v, int id) => c.MasterRefId_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 2)) != 0
        );
        public static readonly Field<SummonedByComponent, uint> RequestId = new Field<SummonedByComponent, uint>(
            3,
            static c => c.RequestId,
            static (ref SummonedByComponent c, uint v) => c.RequestId = v,
            static (ref SummonedByComponent c, uint v, int id) => c.RequestId_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 3)) != 0
        );
        public static readonly Field<SummonedByComponent, bool> Expires = new Field<SummonedByComponent, bool>(
            4,
            static c => c.Expires,
            static (ref SummonedByComponent c, bool v) => c.Expires = v,
            static (ref SummonedByComponent c, bool v, int id) => c.Expires_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 4)) != 0
        );
        public static readonly Field<SummonedByComponent, long> ExpiresAtMs = new Field<SummonedByComponent, long>(
            5,
            static c => c.ExpiresAtMs,
            static (ref SummonedByComponent c, long v) => c.ExpiresAtMs = v,
            static (ref SummonedByComponent c, long v, int id) => c.ExpiresAtMs_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 5)) != 0
        );
    }
}
public partial struct SummonedByComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("SummonedByComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint RequesterLastChanged;
        public uint MasterPlayerLastChanged;
        public uint MasterRefIdLastChanged;
        public uint RequestIdLastChanged;
        public uint ExpiresLastChanged;
        public uint ExpiresAtMsLastChanged;
    }
}
