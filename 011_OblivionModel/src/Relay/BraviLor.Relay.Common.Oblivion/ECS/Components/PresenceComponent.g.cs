using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct PresenceComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsIsDisabledDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetIsDisabledDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public bool IsDisabled
    {
        readonly get => _isDisabled != 0;
        set { if ((_isDisabled != 0) != value) { _isDisabled = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void IsDisabled_SetFromApi(bool value, int id)
    {
        if ((_isDisabled != 0) != value) { _isDisabled = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDisabledLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void IsDisabledNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDisabledLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsIsDestroyedDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetIsDestroyedDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public bool IsDestroyed
    {
        readonly get => _isDestroyed != 0;
        set { if ((_isDestroyed != 0) != value) { _isDestroyed = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void IsDestroyed_SetFromApi(bool value, int id)
    {
        if ((_isDestroyed != 0) != value) { _isDestroyed = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDestroyedLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void IsDestroyedNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDestroyedLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        writer.Put(_isDisabled);
        writer.Put(_isDestroyed);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = reader.GetByte() != 0; IsDisabled = __v; }
        { var __v = reader.GetByte() != 0; IsDestroyed = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDisabledLastChanged ?? 0)) { IsDisabled = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDisabledLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDestroyedLastChanged ?? 0)) { IsDestroyed = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDestroyedLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_isDisabled); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(_isDestroyed); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetByte() != 0; IsDisabled = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetByte() != 0; IsDestroyed = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDisabledLastChanged ?? 0)) { IsDisabled = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDisabledLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDestroyedLastChanged ?? 0)) { IsDestroyed = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsDestroyedLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in PresenceComponent value)
    {
        IsDisabled = value.IsDisabled;
        IsDestroyed = value.IsDestroyed;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<PresenceComponent, bool> IsDisabled = new Field<PresenceComponent, bool>(
            0,
            static c => c.IsDisabled,
            static (ref PresenceComponent c, bool v) => c.IsDisabled = v,
            static (ref PresenceComponent c, bool v, int id) => c.IsDisabled_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<PresenceComponent, bool> IsDestroyed = new Field<PresenceComponent, bool>(
            1,
            static c => c.IsDestroyed,
            static (ref PresenceComponent c, bool v) => c.IsDestroyed = v,
            static (ref PresenceComponent c, bool v, int id) => c.IsDestroyed_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
    }
}
public partial struct PresenceComponent : ISavableComponent
{

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "PresenceComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("IsDisabled"); writer.Write(_isDisabled != 0);
        writer.Name("IsDestroyed"); writer.Write(_isDestroyed != 0);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("IsDisabled")) _isDisabled = reader.ReadBool() ? (byte)1 : (byte)0;
        if (reader.TryName("IsDestroyed")) _isDestroyed = reader.ReadBool() ? (byte)1 : (byte)0;
        reader.EndObject();
    }
}
public partial struct PresenceComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("PresenceComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint IsDisabledLastChanged;
        public uint IsDestroyedLastChanged;
    }
}
