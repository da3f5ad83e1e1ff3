using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct LockpickClaimComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;
    private uint _refId;
    private PlayerId _picker;

    private bool IsRefIdDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetRefIdDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public partial uint RefId
    {
        get => _refId;
        set { if (_refId != value) { _refId = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void RefId_SetFromApi(uint value, int id)
    {
        if (_refId != value) { _refId = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void RefIdNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsPickerDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetPickerDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public partial PlayerId Picker
    {
        get => _picker;
        set { if (!_picker.Equals(value)) { _picker = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void Picker_SetFromApi(PlayerId value, int id)
    {
        if (!_picker.Equals(value)) { _picker = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PickerLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void PickerNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PickerLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetUInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged ?? 0)) { RefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = default(PlayerId); __v.Deserialize(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PickerLastChanged ?? 0)) { Picker = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PickerLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_refId); }
        if ((_dirtyMask & (1 << 1)) != 0) { _picker.Serialize(writer); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetUInt(); RefId = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = default(PlayerId); __v.Deserialize(reader); Picker = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = reader.GetUInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged ?? 0)) { RefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = default(PlayerId); __v.Deserialize(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PickerLastChanged ?? 0)) { Picker = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PickerLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in LockpickClaimComponent value)
    {
        RefId = value.RefId;
        Picker = value.Picker;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<LockpickClaimComponent, uint> RefId = new Field<LockpickClaimComponent, uint>(
            0,
            static c => c.RefId,
            static (ref LockpickClaimComponent c, uint v) => c.RefId = v,
            static (ref LockpickClaimComponent c, uint v, int id) => c.RefId_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<LockpickClaimComponent, PlayerId> Picker = new Field<LockpickClaimComponent, PlayerId>(
            1,
            static c => c.Picker,
            static (ref LockpickClaimComponent c, PlayerId v) => c.Picker = v,
            static (ref LockpickClaimComponent c, PlayerId v, int id) => c.Picker_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
    }
}
public partial struct LockpickClaimComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("LockpickClaimComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint RefIdLastChanged;
        public uint PickerLastChanged;
    }
}
