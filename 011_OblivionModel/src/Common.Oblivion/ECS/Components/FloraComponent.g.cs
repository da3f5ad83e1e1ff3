using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct FloraComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsIsHarvestedDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetIsHarvestedDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public bool IsHarvested
    {
        readonly get => _isHarvested != 0;
        set { if ((_isHarvested != 0) != value) { _isHarvested = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void IsHarvested_SetFromApi(bool value, int id)
    {
        if ((_isHarvested != 0) != value) { _isHarvested = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsHarvestedLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void IsHarvestedNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsHarvestedLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsHarvestedByDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetHarvestedByDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public PlayerId HarvestedBy
    {
        readonly get => _harvestedBy;
        set { if (!_harvestedBy.Equals(value)) { _harvestedBy = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void HarvestedBy_SetFromApi(PlayerId value, int id)
    {
        if (!_harvestedBy.Equals(value)) { _harvestedBy = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HarvestedByLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void HarvestedByNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HarvestedByLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        writer.Put(_isHarvested);
        _harvestedBy.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = reader.GetByte() != 0; IsHarvested = __v; }
        { var __v = default(PlayerId); __v.Deserialize(reader); HarvestedBy = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsHarvestedLastChanged ?? 0)) { IsHarvested = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsHarvestedLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = default(PlayerId); __v.Deserialize(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HarvestedByLastChanged ?? 0)) { HarvestedBy = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HarvestedByLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_isHarvested); }
        if ((_dirtyMask & (1 << 1)) != 0) { _harvestedBy.Serialize(writer); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetByte() != 0; IsHarvested = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = default(PlayerId); __v.Deserialize(reader); HarvestedBy = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsHarvestedLastChanged ?? 0)) { IsHarvested = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsHarvestedLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = default(PlayerId); __v.Deserialize(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HarvestedByLastChanged ?? 0)) { HarvestedBy = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HarvestedByLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in FloraComponent value)
    {
        IsHarvested = value.IsHarvested;
        HarvestedBy = value.HarvestedBy;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<FloraComponent, bool> IsHarvested = new Field<FloraComponent, bool>(
            0,
            static c => c.IsHarvested,
            static (ref FloraComponent c, bool v) => c.IsHarvested = v,
            static (ref FloraComponent c, bool v, int id) => c.IsHarvested_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<FloraComponent, PlayerId> HarvestedBy = new Field<FloraComponent, PlayerId>(
            1,
            static c => c.HarvestedBy,
            static (ref FloraComponent c, PlayerId v) => c.HarvestedBy = v,
            static (ref FloraComponent c, PlayerId v, int id) => c.HarvestedBy_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
    }
}
public partial struct FloraComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "FloraComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("IsHarvested"); writer.Write(_isHarvested != 0);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("IsHarvested")) _isHarvested = reader.ReadBool() ? (byte)1 : (byte)0;
        reader.EndObject();
    }
}
public partial struct FloraComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("FloraComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint IsHarvestedLastChanged;
        public uint HarvestedByLastChanged;
    }
}
