using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct NpcTemplateComponent : INetworkedComponent, INetSerializable, IDisposable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsIdDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetIdDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public FormId Id
    {
        readonly get => _id;
        set { if (!_id.Equals(value)) { _id = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void Id_SetFromApi(FormId value, int id)
    {
        if (!_id.Equals(value)) { _id = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void IdNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsLevelDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetLevelDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public int Level
    {
        readonly get => _level;
        set { if (_level != value) { _level = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void Level_SetFromApi(int value, int id)
    {
        if (_level != value) { _level = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void LevelNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsPcLevelOffsetDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetPcLevelOffsetDirty() { _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); }
    public bool PcLevelOffset
    {
        readonly get => _pcLevelOffset != 0;
        set { if ((_pcLevelOffset != 0) != value) { _pcLevelOffset = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); } }
    }
    private void PcLevelOffset_SetFromApi(bool value, int id)
    {
        if ((_pcLevelOffset != 0) != value) { _pcLevelOffset = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 2; _apiMask |= (byte)(1 << 2); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PcLevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void PcLevelOffsetNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PcLevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsCalcMinDirty() => (_dirtyMask & (1 << 3)) != 0;
    private void SetCalcMinDirty() { _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); }
    public ushort CalcMin
    {
        readonly get => _calcMin;
        set { if (_calcMin != value) { _calcMin = value; _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); } }
    }
    private void CalcMin_SetFromApi(ushort value, int id)
    {
        if (_calcMin != value) { _calcMin = value; _dirtyMask |= 1 << 3; _apiMask |= (byte)(1 << 3); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMinLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void CalcMinNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMinLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsCalcMaxDirty() => (_dirtyMask & (1 << 4)) != 0;
    private void SetCalcMaxDirty() { _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); }
    public ushort CalcMax
    {
        readonly get => _calcMax;
        set { if (_calcMax != value) { _calcMax = value; _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); } }
    }
    private void CalcMax_SetFromApi(ushort value, int id)
    {
        if (_calcMax != value) { _calcMax = value; _dirtyMask |= 1 << 4; _apiMask |= (byte)(1 << 4); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMaxLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void CalcMaxNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMaxLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsItemsDirty() => (_dirtyMask & (1 << 5)) != 0;
    private void SetItemsDirty() { _dirtyMask |= 1 << 5; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 5); }
    public NativeList<BaseContainerItem>.ReadOnly GetItems() => _items.AsReadOnly();
    public void SetItems(in NativeList<BaseContainerItem> value)
    {
        if (!_items.IsCreated || !_items.Equals(in value)) { _items.TryCreate(AllocatorKind.Persistent); _items.Assign(in value); SetItemsDirty(); }
    }
    public int ItemsCount => _items.Count;
    public BaseContainerItem GetItems(int index) => _items[index];
    public void SetItems(int index, in BaseContainerItem value) { if (_items.TrySet(index, value)) SetItemsDirty(); }
    public bool ContainsItems(in BaseContainerItem value) => _items.Contains(in value);
    public void AddItems(in BaseContainerItem value) { _items.Add(in value); SetItemsDirty(); }
    public void InsertItems(int index, in BaseContainerItem value) { _items.Insert(index, in value); SetItemsDirty(); }
    public BaseContainerItem RemoveAtItems(int index) { var removed = _items.RemoveAt(index); SetItemsDirty(); return removed; }
    public void ClearItems() { _items.Clear(); SetItemsDirty(); }
    private void Items_SetFromApi(NativeList<BaseContainerItem> value, int id)
    {
        if (!_items.IsCreated || !_items.Equals(in value)) { _items.TryCreate(AllocatorKind.Persistent); _items.Assign(in value); _dirtyMask |= 1 << 5; _apiMask |= (byte)(1 << 5); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    private static NativeList<BaseContainerItem> ReadListItems(NetDataReader reader)
    {
        int count = reader.GetInt();
        if (count < 0 || count > reader.AvailableBytes) throw new FormatException("Items count exceeds the remaining data.");
        var list = new NativeList<BaseContainerItem>(count, AllocatorKind.Temp);
        for (int i = 0; i < count; i++) { var item = default(BaseContainerItem); item.Deserialize(reader); list.Add(in item); }
        return list;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void ItemsNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        _id.Serialize(writer);
        writer.Put(_level);
        writer.Put(_pcLevelOffset);
        writer.Put(_calcMin);
        writer.Put(_calcMax);
        writer.Put(_items.Count); foreach (var __item in _items) __item.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = default(FormId); __v.Deserialize(reader); Id = __v; }
        { var __v = reader.GetInt(); Level = __v; }
        { var __v = reader.GetByte() != 0; PcLevelOffset = __v; }
        { var __v = reader.GetUShort(); CalcMin = __v; }
        { var __v = reader.GetUShort(); CalcMax = __v; }
        { var __v = ReadListItems(reader); SetItems(in __v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = default(FormId); __v.Deserialize(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged ?? 0)) { Id = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged ?? 0)) { Level = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PcLevelOffsetLastChanged ?? 0)) { PcLevelOffset = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PcLevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetUShort(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMinLastChanged ?? 0)) { CalcMin = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMinLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetUShort(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMaxLastChanged ?? 0)) { CalcMax = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMaxLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = ReadListItems(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged ?? 0)) { SetItems(in __v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { _id.Serialize(writer); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(_level); }
        if ((_dirtyMask & (1 << 2)) != 0) { writer.Put(_pcLevelOffset); }
        if ((_dirtyMask & (1 << 3)) != 0) { writer.Put(_calcMin); }
        if ((_dirtyMask & (1 << 4)) != 0) { writer.Put(_calcMax); }
        if ((_dirtyMask & (1 << 5)) != 0) { writer.Put(_items.Count); foreach (var __item in _items) __item.Serialize(writer); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = default(FormId); __v.Deserialize(reader); Id = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetInt(); Level = __v; }
        if ((mask & (1 << 2)) != 0) { var __v = reader.GetByte() != 0; PcLevelOffset = __v; }
        if ((mask & (1 << 3)) != 0) { var __v = reader.GetUShort(); CalcMin = __v; }
        if ((mask & (1 << 4)) != 0) { var __v = reader.GetUShort(); CalcMax = __v; }
        if ((mask & (1 << 5)) != 0) { var __v = ReadListItems(reader); SetItems(in __v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = default(FormId); __v.Deserialize(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged ?? 0)) { Id = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged ?? 0)) { Level = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LevelLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 2)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PcLevelOffsetLastChanged ?? 0)) { PcLevelOffset = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).PcLevelOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 3)) != 0)
        {
            var __v = reader.GetUShort();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMinLastChanged ?? 0)) { CalcMin = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMinLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 4)) != 0)
        {
            var __v = reader.GetUShort();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMaxLastChanged ?? 0)) { CalcMax = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcMaxLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 5)) != 0)
        {
            var __v = ReadListItems(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged ?? 0)) { SetItems(in __v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in NpcTemplateComponent value)
    {
        Id = value.Id;
        Level = value.Level;
        PcLevelOffset = value.PcLevelOffset;
        CalcMin = value.CalcMin;
        CalcMax = value.CalcMax;
        SetItems(in value._items);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        _items.Dispose();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<NpcTemplateComponent, FormId> Id = new Field<NpcTemplateComponent, FormId>(
            0,
            static c => c.Id,
            static (ref NpcTemplateComponent c, FormId v) => c.Id = v,
            static (ref NpcTemplateComponent c, FormId v, int id) => c.Id_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<NpcTemplateComponent, int> Level = new Field<NpcTemplateComponent, int>(
            1,
            static c => c.Level,
            static (ref NpcTemplateComponent c, int v) => c.Level = v,
            static (ref NpcTemplateComponent c, int v, int id) => c.Level_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
        public static readonly Field<NpcTemplateComponent, bool> PcLevelOffset = new Field<NpcTemplateComponent, bool>(
            2,
            static c => c.PcLevelOffset,
            static (ref NpcTemplateComponent c, bool v) => c.PcLevelOffset = v,
            static (ref NpcTemplateComponent c, bool v, int id) => c.PcLevelOffset_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 2)) != 0
        );
        public static readonly Field<NpcTemplateComponent, ushort> CalcMin = new Field<NpcTemplateComponent, ushort>(
            3,
            static c => c.CalcMin,
            static (ref NpcTemplateComponent c, ushort v) => c.CalcMin = v,
            static (ref NpcTemplateComponent c, ushort v, int id) => c.CalcMin_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 3)) != 0
        );
        public static readonly Field<NpcTemplateComponent, ushort> CalcMax = new Field<NpcTemplateComponent, ushort>(
            4,
            static c => c.CalcMax,
            static (ref NpcTemplateComponent c, ushort v) => c.CalcMax = v,
            static (ref NpcTemplateComponent c, ushort v, int id) => c.CalcMax_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 4)) != 0
        );
        public static readonly Field<NpcTemplateComponent, NativeList<BaseContainerItem>> Items = new Field<NpcTemplateComponent, NativeList<BaseContainerItem>>(
            5,
            static c => c._items,
            static (ref NpcTemplateComponent c, NativeList<BaseContainerItem> v) => c.SetItems(in v),
            static (ref NpcTemplateComponent c, NativeList<BaseContainerItem> v, int id) => c.Items_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 5)) != 0
        );
    }
}
public partial struct NpcTemplateComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "NpcTemplateComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Id"); _id.WriteSave(writer, context);
        writer.Name("Level"); writer.Write(_level);
        writer.Name("PcLevelOffset"); writer.Write(_pcLevelOffset != 0);
        writer.Name("CalcMin"); writer.Write(_calcMin);
        writer.Name("CalcMax"); writer.Write(_calcMax);
        writer.Name("Items"); { var count = _items.IsCreated ? _items.Count : 0; writer.BeginArray(count); foreach (var item in _items) item.WriteSave(writer, context); writer.EndArray(); }
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Id")) _id.ReadSave(reader, context);
        if (reader.TryName("Level")) _level = reader.ReadInt();
        if (reader.TryName("PcLevelOffset")) _pcLevelOffset = reader.ReadBool() ? (byte)1 : (byte)0;
        if (reader.TryName("CalcMin")) _calcMin = reader.ReadUShort();
        if (reader.TryName("CalcMax")) _calcMax = reader.ReadUShort();
        if (reader.TryName("Items")) { reader.BeginArray(); _items.TryCreate(AllocatorKind.Persistent); _items.Clear(); while (reader.HasMoreElements()) { var item = default(BaseContainerItem); item.ReadSave(reader, context); _items.Add(in item); } reader.EndArray(); }
        reader.EndObject();
    }
}
public partial struct NpcTemplateComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("NpcTemplateComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint IdLastChanged;
        public uint LevelLastChanged;
        public uint PcLevelOffsetLastChanged;
        public uint CalcMinLastChanged;
        public uint CalcMaxLastChanged;
        public uint ItemsLastChanged;
    }
}
