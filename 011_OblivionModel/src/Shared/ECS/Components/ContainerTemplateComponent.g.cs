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

public partial struct ContainerTemplateComponent : INetworkedComponent, INetSerializable, IDisposable
{
    private bool IsIsOwnedByMerchantDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetIsOwnedByMerchantDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public bool IsOwnedByMerchant
    {
        readonly get => _isOwnedByMerchant != 0;
        set { if ((_isOwnedByMerchant != 0) != value) { _isOwnedByMerchant = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void IsOwnedByMerchant_SetFromApi(bool value, int id)
    {
        if ((_isOwnedByMerchant != 0) != value) { _isOwnedByMerchant = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOwnedByMerchantLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void IsOwnedByMerchantNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOwnedByMerchantLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsRespawnsDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetRespawnsDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public bool Respawns
    {
        readonly get => _respawns != 0;
        set { if ((_respawns != 0) != value) { _respawns = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void Respawns_SetFromApi(bool value, int id)
    {
        if ((_respawns != 0) != value) { _respawns = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RespawnsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void RespawnsNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RespawnsLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsIsRollPendingDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetIsRollPendingDirty() { _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); }
    public bool IsRollPending
    {
        readonly get => _isRollPending != 0;
        set { if ((_isRollPending != 0) != value) { _isRollPending = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); } }
    }
    private void IsRollPending_SetFromApi(bool value, int id)
    {
        if ((_isRollPending != 0) != value) { _isRollPending = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 2; _apiMask |= (byte)(1 << 2); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsRollPendingLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void IsRollPendingNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsRollPendingLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsMerchantRefIdDirty() => (_dirtyMask & (1 << 3)) != 0;
    private void SetMerchantRefIdDirty() { _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); }
    public uint MerchantRefId
    {
        readonly get => _merchantRefId;
        set { if (_merchantRefId != value) { _merchantRefId = value; _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); } }
    }
    private void MerchantRefId_SetFromApi(uint value, int id)
    {
        if (_merchantRefId != value) { _merchantRefId = value; _dirtyMask |= 1 << 3; _apiMask |= (byte)(1 << 3); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MerchantRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void MerchantRefIdNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MerchantRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsBarterGoldDirty() => (_dirtyMask & (1 << 4)) != 0;
    private void SetBarterGoldDirty() { _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); }
    public int BarterGold
    {
        readonly get => _barterGold;
        set { if (_barterGold != value) { _barterGold = value; _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); } }
    }
    private void BarterGold_SetFromApi(int value, int id)
    {
        if (_barterGold != value) { _barterGold = value; _dirtyMask |= 1 << 4; _apiMask |= (byte)(1 << 4); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BarterGoldLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void BarterGoldNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BarterGoldLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        writer.Put(_isOwnedByMerchant);
        writer.Put(_respawns);
        writer.Put(_isRollPending);
        writer.Put(_merchantRefId);
        writer.Put(_barterGold);
        writer.Put(_items.Count); foreach (var __item in _items) __item.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = reader.GetByte() != 0; IsOwnedByMerchant = __v; }
        { var __v = reader.GetByte() != 0; Respawns = __v; }
        { var __v = reader.GetByte() != 0; IsRollPending = __v; }
        { var __v = reader.GetUInt(); MerchantRefId = __v; }
        { var __v = reader.GetInt(); BarterGold = __v; }
        { var __v = ReadListItems(reader); SetItems(in __v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOwnedByMerchantLastChanged ?? 0)) { IsOwnedByMerchant = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOwnedByMerchantLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RespawnsLastChanged ?? 0)) { Respawns = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RespawnsLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsRollPendingLastChanged ?? 0)) { IsRollPending = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsRollPendingLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetUInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MerchantRefIdLastChanged ?? 0)) { MerchantRefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MerchantRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetInt(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BarterGoldLastChanged ?? 0)) { BarterGold = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BarterGoldLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = ReadListItems(reader); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged ?? 0)) { SetItems(in __v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ItemsLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_isOwnedByMerchant); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(_respawns); }
        if ((_dirtyMask & (1 << 2)) != 0) { writer.Put(_isRollPending); }
        if ((_dirtyMask & (1 << 3)) != 0) { writer.Put(_merchantRefId); }
        if ((_dirtyMask & (1 << 4)) != 0) { writer.Put(_barterGold); }
        if ((_dirtyMask & (1 << 5)) != 0) { writer.Put(_items.Count); foreach (var __item in _items) __item.Serialize(writer); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetByte() != 0; IsOwnedByMerchant = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetByte() != 0; Respawns = __v; }
        if ((mask & (1 << 2)) != 0) { var __v = reader.GetByte() != 0; IsRollPending = __v; }
        if ((mask & (1 << 3)) != 0) { var __v = reader.GetUInt(); MerchantRefId = __v; }
        if ((mask & (1 << 4)) != 0) { var __v = reader.GetInt(); BarterGold = __v; }
        if ((mask & (1 << 5)) != 0) { var __v = ReadListItems(reader); SetItems(in __v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOwnedByMerchantLastChanged ?? 0)) { IsOwnedByMerchant = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOwnedByMerchantLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RespawnsLastChanged ?? 0)) { Respawns = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RespawnsLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 2)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsRollPendingLastChanged ?? 0)) { IsRollPending = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsRollPendingLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 3)) != 0)
        {
            var __v = reader.GetUInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MerchantRefIdLastChanged ?? 0)) { MerchantRefId = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MerchantRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 4)) != 0)
        {
            var __v = reader.GetInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BarterGoldLastChanged ?? 0)) { BarterGold = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).BarterGoldLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in ContainerTemplateComponent value)
    {
        IsOwnedByMerchant = value.IsOwnedByMerchant;
        Respawns = value.Respawns;
        IsRollPending = value.IsRollPending;
        MerchantRefId = value.MerchantRefId;
        BarterGold = value.BarterGold;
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
        public static readonly Field<ContainerTemplateComponent, bool> IsOwnedByMerchant = new Field<ContainerTemplateComponent, bool>(
            0,
            static c => c.IsOwnedByMerchant,
            static (ref ContainerTemplateComponent c, bool v) => c.IsOwnedByMerchant = v,
            static (ref ContainerTemplateComponent c, bool v, int id) => c.IsOwnedByMerchant_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<ContainerTemplateComponent, bool> Respawns = new Field<ContainerTemplateComponent, bool>(
            1,
            static c => c.Respawns,
            static (ref ContainerTemplateComponent c, bool v) => c.Respawns = v,
            static (ref ContainerTemplateComponent c, bool v, int id) => c.Respawns_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
        public static readonly Field<ContainerTemplateComponent, bool> IsRollPending = new Field<ContainerTemplateComponent, bool>(
            2,
            static c => c.IsRollPending,
            static (ref ContainerTemplateComponent c, bool v) => c.IsRollPending = v,
            static (ref ContainerTemplateComponent c, bool v, int id) => c.IsRollPending_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 2)) != 0
        );
        public static readonly Field<ContainerTemplateComponent, uint> MerchantRefId = new Field<ContainerTemplateComponent, uint>(
            3,
            static c => c.MerchantRefId,
            static (ref ContainerTemplateComponent c, uint v) => c.MerchantRefId = v,
            static (ref ContainerTemplateComponent c, uint v, int id) => c.MerchantRefId_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 3)) != 0
        );
        public static readonly Field<ContainerTemplateComponent, int> BarterGold = new Field<ContainerTemplateComponent, int>(
            4,
            static c => c.BarterGold,
            static (ref ContainerTemplateComponent c, int v) => c.BarterGold = v,
            static (ref ContainerTemplateComponent c, int v, int id) => c.BarterGold_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 4)) != 0
        );
        public static readonly Field<ContainerTemplateComponent, NativeList<BaseContainerItem>> Items = new Field<ContainerTemplateComponent, NativeList<BaseContainerItem>>(
            5,
            static c => c._items,
            static (ref ContainerTemplateComponent c, NativeList<BaseContainerItem> v) => c.SetItems(in v),
            static (ref ContainerTemplateComponent c, NativeList<BaseContainerItem> v, int id) => c.Items_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 5)) != 0
        );
    }
}
public partial struct ContainerTemplateComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "ContainerTemplateComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("IsOwnedByMerchant"); writer.Write(_isOwnedByMerchant != 0);
        writer.Name("Respawns"); writer.Write(_respawns != 0);
        writer.Name("IsRollPending"); writer.Write(_isRollPending != 0);
        writer.Name("MerchantRefId"); writer.Write(_merchantRefId);
        writer.Name("BarterGold"); writer.Write(_barterGold);
        writer.Name("Items"); { var count = _items.IsCreated ? _items.Count : 0; writer.BeginArray(count); foreach (var item in _items) item.WriteSave(writer, context); writer.EndArray(); }
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("IsOwnedByMerchant")) _isOwnedByMerchant = reader.ReadBool() ? (byte)1 : (byte)0;
        if (reader.TryName("Respawns")) _respawns = reader.ReadBool() ? (byte)1 : (byte)0;
        if (reader.TryName("IsRollPending")) _isRollPending = reader.ReadBool() ? (byte)1 : (byte)0;
        if (reader.TryName("MerchantRefId")) _merchantRefId = reader.ReadUInt();
        if (reader.TryName("BarterGold")) _barterGold = reader.ReadInt();
        if (reader.TryName("Items")) { reader.BeginArray(); _items.TryCreate(AllocatorKind.Persistent); _items.Clear(); while (reader.HasMoreElements()) { var item = default(BaseContainerItem); item.ReadSave(reader, context); _items.Add(in item); } reader.EndArray(); }
        reader.EndObject();
    }
}
public partial struct ContainerTemplateComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("ContainerTemplateComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint IsOwnedByMerchantLastChanged;
        public uint RespawnsLastChanged;
        public uint IsRollPendingLastChanged;
        public uint MerchantRefIdLastChanged;
        public uint BarterGoldLastChanged;
        public uint ItemsLastChanged;
    }
}
