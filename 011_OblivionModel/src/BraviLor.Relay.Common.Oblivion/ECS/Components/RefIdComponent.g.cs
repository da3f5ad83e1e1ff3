using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct RefIdComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsRefIdDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetRefIdDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public uint RefId
    {
        readonly get => _refId;
        set { if (_refId != value) { _refId = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void RefId_SetFromApi(uint value, int id)
    {
        if (_refId != value) { _refId = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void RefIdNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        _apiMask = 0b1;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_refId);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = reader.GetUInt(); RefId = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetUInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged ?? 0)) { RefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_refId); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetUInt(); RefId = __v; }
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

    internal void Assign(in RefIdComponent value)
    {
        RefId = value.RefId;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<RefIdComponent, uint> RefId = new Field<RefIdComponent, uint>(
            0,
            static c => c.RefId,
            static (ref RefIdComponent c, uint v) => c.RefId = v,
            static (ref RefIdComponent c, uint v, int id) => c.RefId_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
    }
}
public partial struct RefIdComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "RefIdComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("RefId"); writer.Write(_refId);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("RefId")) _refId = reader.ReadUInt();
        reader.EndObject();
    }
}
public partial struct RefIdComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("RefIdComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint RefIdLastChanged;
    }
}
