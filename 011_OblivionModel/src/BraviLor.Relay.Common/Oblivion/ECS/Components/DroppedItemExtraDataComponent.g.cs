using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct DroppedItemExtraDataComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsDurabilityDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetDurabilityDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    private void Durability_Set(float value)
    {
        if (Durability != value) { Durability = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    }
    private void Durability_SetFromApi(float value, int id)
    {
        if (Durability != value) { Durability = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DurabilityLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void DurabilityNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DurabilityLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsChargeDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetChargeDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    private void Charge_Set(float value)
    {
        if (Charge != value) { Charge = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    }
    private void Charge_SetFromApi(float value, int id)
    {
        if (Charge != value) { Charge = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChargeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void ChargeNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChargeLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        writer.Put(Durability);
        writer.Put(Charge);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = reader.GetFloat(); Durability_Set(__v); }
        { var __v = reader.GetFloat(); Charge_Set(__v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetFloat(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DurabilityLastChanged ?? 0)) { Durability_Set(__v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DurabilityLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetFloat(); if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChargeLastChanged ?? 0)) { Charge_Set(__v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChargeLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(Durability); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(Charge); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetFloat(); Durability_Set(__v); }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetFloat(); Charge_Set(__v); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = reader.GetFloat();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DurabilityLastChanged ?? 0)) { Durability_Set(__v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DurabilityLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetFloat();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChargeLastChanged ?? 0)) { Charge_Set(__v); ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChargeLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in DroppedItemExtraDataComponent value)
    {
        Durability_Set(value.Durability);
        Charge_Set(value.Charge);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<DroppedItemExtraDataComponent, float> Durability = new Field<DroppedItemExtraDataComponent, float>(
            0,
            static c => c.Durability,
            static (ref DroppedItemExtraDataComponent c, float v) => c.Durability_Set(v),
            static (ref DroppedItemExtraDataComponent c, float v, int id) => c.Durability_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<DroppedItemExtraDataComponent, float> Charge = new Field<DroppedItemExtraDataComponent, float>(
            1,
            static c => c.Charge,
            static (ref DroppedItemExtraDataComponent c, float v) => c.Charge_Set(v),
            static (ref DroppedItemExtraDataComponent c, float v, int id) => c.Charge_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
    }
}
public partial struct DroppedItemExtraDataComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "DroppedItemExtraDataComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Durability"); writer.Write(Durability);
        writer.Name("Charge"); writer.Write(Charge);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Durability")) Durability = reader.ReadFloat();
        if (reader.TryName("Charge")) Charge = reader.ReadFloat();
        reader.EndObject();
    }
}
public partial struct DroppedItemExtraDataComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("DroppedItemExtraDataComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint DurabilityLastChanged;
        public uint ChargeLastChanged;
    }
}
