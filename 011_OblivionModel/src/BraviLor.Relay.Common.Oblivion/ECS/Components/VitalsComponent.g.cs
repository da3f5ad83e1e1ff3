using System;
using System.Buffers;
using System.Numerics;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct VitalsComponent : INetworkedComponent
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsHpDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetHpDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public float Hp
    {
        readonly get => _hp;
        set { if ((_hp == 0f) != (value == 0f) || Math.Abs(_hp - value) > 0.1f) { _hp = value; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void Hp_SetFromApi(float value, int id)
    {
        if ((_hp == 0f) != (value == 0f) || Math.Abs(_hp - value) > 0.1f) { _hp = value; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void HpNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsMagickaDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetMagickaDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public float Magicka
    {
        readonly get => _magicka;
        set { if ((_magicka == 0f) != (value == 0f) || Math.Abs(_magicka - value) > 0.1f) { _magicka = value; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void Magicka_SetFromApi(float value, int id)
    {
        if ((_magicka == 0f) != (value == 0f) || Math.Abs(_magicka - value) > 0.1f) { _magicka = value; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void MagickaNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsFatigueDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetFatigueDirty() { _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); }
    public float Fatigue
    {
        readonly get => _fatigue;
        set { if ((_fatigue == 0f) != (value == 0f) || Math.Abs(_fatigue - value) > 0.1f) { _fatigue = value; _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); } }
    }
    private void Fatigue_SetFromApi(float value, int id)
    {
        if ((_fatigue == 0f) != (value == 0f) || Math.Abs(_fatigue - value) > 0.1f) { _fatigue = value; _dirtyMask |= 1 << 2; _apiMask |= (byte)(1 << 2); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void FatigueNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsHpBaseDirty() => (_dirtyMask & (1 << 3)) != 0;
    private void SetHpBaseDirty() { _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); }
    public float HpBase
    {
        readonly get => _hpBase;
        set { if ((_hpBase == 0f) != (value == 0f) || Math.Abs(_hpBase - value) > 0.1f) { _hpBase = value; _dirtyMask |= 1 << 3; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 3); } }
    }
    private void HpBase_SetFromApi(float value, int id)
    {
        if ((_hpBase == 0f) != (value == 0f) || Math.Abs(_hpBase - value) > 0.1f) { _hpBase = value; _dirtyMask |= 1 << 3; _apiMask |= (byte)(1 << 3); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpBaseLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void HpBaseNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsMagickaBaseDirty() => (_dirtyMask & (1 << 4)) != 0;
    private void SetMagickaBaseDirty() { _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); }
    public float MagickaBase
    {
        readonly get => _magickaBase;
        set { if ((_magickaBase == 0f) != (value == 0f) || Math.Abs(_magickaBase - value) > 0.1f) { _magickaBase = value; _dirtyMask |= 1 << 4; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 4); } }
    }
    private void MagickaBase_SetFromApi(float value, int id)
    {
        if ((_magickaBase == 0f) != (value == 0f) || Math.Abs(_magickaBase - value) > 0.1f) { _magickaBase = value; _dirtyMask |= 1 << 4; _apiMask |= (byte)(1 << 4); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaBaseLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void MagickaBaseNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsFatigueBaseDirty() => (_dirtyMask & (1 << 5)) != 0;
    private void SetFatigueBaseDirty() { _dirtyMask |= 1 << 5; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 5); }
    public float FatigueBase
    {
        readonly get => _fatigueBase;
        set { if ((_fatigueBase == 0f) != (value == 0f) || Math.Abs(_fatigueBase - value) > 0.1f) { _fatigueBase = value; _dirtyMask |= 1 << 5; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 5); } }
    }
    private void FatigueBase_SetFromApi(float value, int id)
    {
        if ((_fatigueBase == 0f) != (value == 0f) || Math.Abs(_fatigueBase - value) > 0.1f) { _fatigueBase = value; _dirtyMask |= 1 << 5; _apiMask |= (byte)(1 << 5); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueBaseLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void FatigueBaseNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        _apiMask = 0b0011_1111;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_hp);
        writer.Put(_magicka);
        writer.Put(_fatigue);
        writer.Put(_hpBase);
        writer.Put(_magickaBase);
        writer.Put(_fatigueBase);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __GenV1 = reader.GetFloat(); Hp = __GenV1; };
        { var __GenV1 = reader.GetFloat(); Magicka = __GenV1; };
        { var __GenV1 = reader.GetFloat(); Fatigue = __GenV1; };
        { var __GenV1 = reader.GetFloat(); HpBase = __GenV1; };
        { var __GenV1 = reader.GetFloat(); MagickaBase = __GenV1; };
        { var __GenV1 = reader.GetFloat(); FatigueBase = __GenV1; };
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpLastChanged ?? 0)) { var __GenV1 = reader.GetFloat(); Hp = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HpLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        else { reader.GetFloat(); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaLastChanged ?? 0)) { var __GenV1 = reader.GetFloat(); Magicka = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MagickaLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        else { reader.GetFloat(); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueLastChanged ?? 0)) { var __GenV1 = reader.GetFloat(); Fatigue = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FatigueLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        else { reader.GetFloat(); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpBaseLastChanged ?? 0)) { var __GenV1 = reader.GetFloat(); HpBase = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HpBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        else { reader.GetFloat(); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaBaseLastChanged ?? 0)) { var __GenV1 = reader.GetFloat(); MagickaBase = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MagickaBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        else { reader.GetFloat(); }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueBaseLastChanged ?? 0)) { var __GenV1 = reader.GetFloat(); FatigueBase = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FatigueBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        else { reader.GetFloat(); }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        var mask = _dirtyMask;
        writer.Put(mask);
        if ((_dirtyMask & (1 << 0)) != 0) writer.Put(_hp);
        if ((_dirtyMask & (1 << 1)) != 0) writer.Put(_magicka);
        if ((_dirtyMask & (1 << 2)) != 0) writer.Put(_fatigue);
        if ((_dirtyMask & (1 << 3)) != 0) writer.Put(_hpBase);
        if ((_dirtyMask & (1 << 4)) != 0) writer.Put(_magickaBase);
        if ((_dirtyMask & (1 << 5)) != 0) writer.Put(_fatigueBase);
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __GenV1 = reader.GetFloat(); Hp = __GenV1; }
        if ((mask & (1 << 1)) != 0) { var __GenV1 = reader.GetFloat(); Magicka = __GenV1; }
        if ((mask & (1 << 2)) != 0) { var __GenV1 = reader.GetFloat(); Fatigue = __GenV1; }
        if ((mask & (1 << 3)) != 0) { var __GenV1 = reader.GetFloat(); HpBase = __GenV1; }
        if ((mask & (1 << 4)) != 0) { var __GenV1 = reader.GetFloat(); MagickaBase = __GenV1; }
        if ((mask & (1 << 5)) != 0) { var __GenV1 = reader.GetFloat(); FatigueBase = __GenV1; }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpLastChanged ?? 0))
            { var __GenV1 = reader.GetFloat(); Hp = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HpLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else { reader.GetFloat(); }
        }
        if ((mask & (1 << 1)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaLastChanged ?? 0))
            { var __GenV1 = reader.GetFloat(); Magicka = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MagickaLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else { reader.GetFloat(); }
        }
        if ((mask & (1 << 2)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueLastChanged ?? 0))
            { var __GenV1 = reader.GetFloat(); Fatigue = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FatigueLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else { reader.GetFloat(); }
        }
        if ((mask & (1 << 3)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HpBaseLastChanged ?? 0))
            { var __GenV1 = reader.GetFloat(); HpBase = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).HpBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else { reader.GetFloat(); }
        }
        if ((mask & (1 << 4)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaBaseLastChanged ?? 0))
            { var __GenV1 = reader.GetFloat(); MagickaBase = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).MagickaBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else { reader.GetFloat(); }
        }
        if ((mask & (1 << 5)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FatigueBaseLastChanged ?? 0))
            { var __GenV1 = reader.GetFloat(); FatigueBase = __GenV1; if (ComponentWriteContext.Current.ConflictResolver != null) ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FatigueBaseLastChanged = ComponentWriteContext.Current.LastObservedTime; }
            else { reader.GetFloat(); }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        _dirtyMask &= (byte)~(1 << field);
    }

    internal void Assign(in VitalsComponent value)
    {
        Hp = value.Hp;
        Magicka = value.Magicka;
        Fatigue = value.Fatigue;
        HpBase = value.HpBase;
        MagickaBase = value.MagickaBase;
        FatigueBase = value.FatigueBase;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<VitalsComponent, float> Hp = new Field<VitalsComponent, float>(
            0,
            static c => c.Hp,
            static (ref VitalsComponent c, float v) => c.Hp = v,
            static (ref VitalsComponent c, float v, int id) => c.Hp_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<VitalsComponent, float> Magicka = new Field<VitalsComponent, float>(
            1,
            static c => c.Magicka,
            static (ref VitalsComponent c, float v) => c.Magicka = v,
            static (ref VitalsComponent c, float v, int id) => c.Magicka_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
        public static readonly Field<VitalsComponent, float> Fatigue = new Field<VitalsComponent, float>(
            2,
            static c => c.Fatigue,
            static (ref VitalsComponent c, float v) => c.Fatigue = v,
            static (ref VitalsComponent c, float v, int id) => c.Fatigue_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 2)) != 0
        );
        public static readonly Field<VitalsComponent, float> HpBase = new Field<VitalsComponent, float>(
            3,
            static c => c.HpBase,
            static (ref VitalsComponent c, float v) => c.HpBase = v,
            static (ref VitalsComponent c, float v, int id) => c.HpBase_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 3)) != 0
        );
        public static readonly Field<VitalsComponent, float> MagickaBase = new Field<VitalsComponent, float>(
            4,
            static c => c.MagickaBase,
            static (ref VitalsComponent c, float v) => c.MagickaBase = v,
            static (ref VitalsComponent c, float v, int id) => c.MagickaBase_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 4)) != 0
        );
        public static readonly Field<VitalsComponent, float> FatigueBase = new Field<VitalsComponent, float>(
            5,
            static c => c.FatigueBase,
            static (ref VitalsComponent c, float v) => c.FatigueBase = v,
            static (ref VitalsComponent c, float v, int id) => c.FatigueBase_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 5)) != 0
        );
    }
}
public partial struct VitalsComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "VitalsComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Hp"); writer.Write(_hp);
        writer.Name("Magicka"); writer.Write(_magicka);
        writer.Name("Fatigue"); writer.Write(_fatigue);
        writer.Name("HpBase"); writer.Write(_hpBase);
        writer.Name("MagickaBase"); writer.Write(_magickaBase);
        writer.Name("FatigueBase"); writer.Write(_fatigueBase);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Hp")) _hp = reader.ReadFloat();
        if (reader.TryName("Magicka")) _magicka = reader.ReadFloat();
        if (reader.TryName("Fatigue")) _fatigue = reader.ReadFloat();
        if (reader.TryName("HpBase")) _hpBase = reader.ReadFloat();
        if (reader.TryName("MagickaBase")) _magickaBase = reader.ReadFloat();
        if (reader.TryName("FatigueBase")) _fatigueBase = reader.ReadFloat();
        reader.EndObject();
    }
}
public partial struct VitalsComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("VitalsComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint HpLastChanged;
        public uint MagickaLastChanged;
        public uint FatigueLastChanged;
        public uint HpBaseLastChanged;
        public uint MagickaBaseLastChanged;
        public uint FatigueBaseLastChanged;
    }
}
