using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct QuiverComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsHasQuiverDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetHasQuiverDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public bool HasQuiver
    {
        readonly get => _hasQuiver != 0;
        set { if ((_hasQuiver != 0) != value) { _hasQuiver = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void HasQuiver_SetFromApi(bool value, int id)
    {
        if ((_hasQuiver != 0) != value) { _hasQuiver = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasQuiverLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void HasQuiverNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasQuiverLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsArrowCountDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetArrowCountDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public int ArrowCount
    {
        readonly get => _arrowCount;
        set { if (_arrowCount != value) { _arrowCount = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void ArrowCount_SetFromApi(int value, int id)
    {
        if (_arrowCount != value) { _arrowCount = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ArrowCountLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void ArrowCountNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ArrowCountLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        writer.Put(_hasQuiver);
        writer.Put(_arrowCount);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = reader.GetByte() != 0; HasQuiver = __v; }
        { var __v = reader.GetInt(); ArrowCount = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasQuiverLastChanged ?? 0)) { HasQuiver = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasQuiverLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ArrowCountLastChanged ?? 0)) { ArrowCount = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ArrowCountLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_hasQuiver); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(_arrowCount); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetByte() != 0; HasQuiver = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetInt(); ArrowCount = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasQuiverLastChanged ?? 0)) { HasQuiver = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HasQuiverLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ArrowCountLastChanged ?? 0)) { ArrowCount = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ArrowCountLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in QuiverComponent value)
    {
        HasQuiver = value.HasQuiver;
        ArrowCount = value.ArrowCount;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<QuiverComponent, bool> HasQuiver = new Field<QuiverComponent, bool>(
            0,
            static c => c.HasQuiver,
            static (ref QuiverComponent c, bool v) => c.HasQuiver = v,
            static (ref QuiverComponent c, bool v, int id) => c.HasQuiver_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<QuiverComponent, int> ArrowCount = new Field<QuiverComponent, int>(
            1,
            static c => c.ArrowCount,
            static (ref QuiverComponent c, int v) => c.ArrowCount = v,
            static (ref QuiverComponent c, int v, int id) => c.ArrowCount_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
    }
}
public partial struct QuiverComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "QuiverComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("HasQuiver"); writer.Write(_hasQuiver != 0);
        writer.Name("ArrowCount"); writer.Write(_arrowCount);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("HasQuiver")) _hasQuiver = reader.ReadBool() ? (byte)1 : (byte)0;
        if (reader.TryName("ArrowCount")) _arrowCount = reader.ReadInt();
        reader.EndObject();
    }
}
public partial struct QuiverComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("QuiverComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint HasQuiverLastChanged;
        public uint ArrowCountLastChanged;
    }
}
