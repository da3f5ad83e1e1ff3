using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct SpawnerStateComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsAreaDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetAreaDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public AreaId Area
    {
        readonly get => _area;
        set { if (!_area.Equals(value)) { _area = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void Area_SetFromApi(AreaId value, int id)
    {
        if (!_area.Equals(value)) { _area = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AreaLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void AreaNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AreaLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsLevelOffsetDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetLevelOffsetDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public int LevelOffset
    {
        readonly get => _levelOffset;
        set { if (_levelOffset != value) { _levelOffset = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void LevelOffset_SetFromApi(int value, int id)
    {
        if (_levelOffset != value) { _levelOffset = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void LevelOffsetNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsStateDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetStateDirty() { _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); }
    public SpawnState State
    {
        readonly get => _state;
        set { if (_state != value) { _state = value; _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); } }
    }
    private void State_SetFromApi(SpawnState value, int id)
    {
        if (_state != value) { _state = value; _dirtyMask |= 1 << 2; _apiMask |= (byte)(1 << 2); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void StateNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        _apiMask = 0b111;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_area.Value);
        writer.Put(_levelOffset);
        writer.Put((byte)_state);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = new AreaId(reader.GetInt()); Area = __v; }
        { var __v = reader.GetInt(); LevelOffset = __v; }
        { var __v = (SpawnState)reader.GetByte(); State = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = new AreaId(reader.GetInt()); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AreaLastChanged ?? 0)) { Area = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AreaLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelOffsetLastChanged ?? 0)) { LevelOffset = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = (SpawnState)reader.GetByte(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged ?? 0)) { State = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_area.Value); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(_levelOffset); }
        if ((_dirtyMask & (1 << 2)) != 0) { writer.Put((byte)_state); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = new AreaId(reader.GetInt()); Area = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetInt(); LevelOffset = __v; }
        if ((mask & (1 << 2)) != 0) { var __v = (SpawnState)reader.GetByte(); State = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = new AreaId(reader.GetInt());
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AreaLastChanged ?? 0)) { Area = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AreaLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelOffsetLastChanged ?? 0)) { LevelOffset = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 2)) != 0)
        {
            var __v = (SpawnState)reader.GetByte();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged ?? 0)) { State = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StateLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in SpawnerStateComponent value)
    {
        Area = value.Area;
        LevelOffset = value.LevelOffset;
        State = value.State;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<SpawnerStateComponent, AreaId> Area = new Field<SpawnerStateComponent, AreaId>(
            0,
            static c => c.Area,
            static (ref SpawnerStateComponent c, AreaId v) => c.Area = v,
            static (ref SpawnerStateComponent c, AreaId v, int id) => c.Area_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<SpawnerStateComponent, int> LevelOffset = new Field<SpawnerStateComponent, int>(
            1,
            static c => c.LevelOffset,
            static (ref SpawnerStateComponent c, int v) => c.LevelOffset = v,
            static (ref SpawnerStateComponent c, int v, int id) => c.LevelOffset_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
        public static readonly Field<SpawnerStateComponent, SpawnState> State = new Field<SpawnerStateComponent, SpawnState>(
            2,
            static c => c.State,
            static (ref SpawnerStateComponent c, SpawnState v) => c.State = v,
            static (ref SpawnerStateComponent c, SpawnState v, int id) => c.State_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 2)) != 0
        );
    }
}
public partial struct SpawnerStateComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "SpawnerStateComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Area"); writer.Write(_area.Value);
        writer.Name("LevelOffset"); writer.Write(_levelOffset);
        writer.Name("State"); writer.Write((byte)_state);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Area")) _area = new AreaId(reader.ReadInt());
        if (reader.TryName("LevelOffset")) _levelOffset = reader.ReadInt();
        if (reader.TryName("State")) _state = (SpawnState)reader.ReadByte();
        reader.EndObject();
    }
}
public partial struct SpawnerStateComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("SpawnerStateComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint AreaLastChanged;
        public uint LevelOffsetLastChanged;
        public uint StateLastChanged;
    }
}
