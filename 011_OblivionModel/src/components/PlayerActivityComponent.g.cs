using System.ComponentModel;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct PlayerActivityComponent : INetworkedComponent, INetSerializable
{
    private byte _dirtyMask;
    private byte _apiMask;

    private bool IsInCombatDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetInCombatDirty() { _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }
    public bool InCombat
    {
        readonly get => _inCombat != 0;
        set { if ((_inCombat != 0) != value) { _inCombat = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); } }
    }
    private void InCombat_SetFromApi(bool value, int id)
    {
        if ((_inCombat != 0) != value) { _inCombat = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 0; _apiMask |= (byte)(1 << 0); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void InCombatNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsInDialogueDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetInDialogueDirty() { _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); }
    public bool InDialogue
    {
        readonly get => _inDialogue != 0;
        set { if ((_inDialogue != 0) != value) { _inDialogue = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 1); } }
    }
    private void InDialogue_SetFromApi(bool value, int id)
    {
        if ((_inDialogue != 0) != value) { _inDialogue = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 1; _apiMask |= (byte)(1 << 1); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InDialogueLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void InDialogueNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InDialogueLastChanged = ComponentWriteContext.Current.LastObservedTime; }

    private bool IsDetectedByOtherPlayerDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetDetectedByOtherPlayerDirty() { _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); }
    public bool DetectedByOtherPlayer
    {
        readonly get => _detectedByOtherPlayer != 0;
        set { if ((_detectedByOtherPlayer != 0) != value) { _detectedByOtherPlayer = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 2); } }
    }
    private void DetectedByOtherPlayer_SetFromApi(bool value, int id)
    {
        if ((_detectedByOtherPlayer != 0) != value) { _detectedByOtherPlayer = value ? (byte)1 : (byte)0; _dirtyMask |= 1 << 2; _apiMask |= (byte)(1 << 2); }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DetectedByOtherPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)] public void DetectedByOtherPlayerNotifyChanged(int id) { ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DetectedByOtherPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime; }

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
        writer.Put(_inCombat);
        writer.Put(_inDialogue);
        writer.Put(_detectedByOtherPlayer);
    }

    public void Deserialize(NetDataReader reader)
    {
        { var __v = reader.GetByte() != 0; InCombat = __v; }
        { var __v = reader.GetByte() != 0; InDialogue = __v; }
        { var __v = reader.GetByte() != 0; DetectedByOtherPlayer = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatLastChanged ?? 0)) { InCombat = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InDialogueLastChanged ?? 0)) { InDialogue = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InDialogueLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
        { var __v = reader.GetByte() != 0; if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DetectedByOtherPlayerLastChanged ?? 0)) { DetectedByOtherPlayer = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DetectedByOtherPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        writer.Put(_dirtyMask);
        if ((_dirtyMask & (1 << 0)) != 0) { writer.Put(_inCombat); }
        if ((_dirtyMask & (1 << 1)) != 0) { writer.Put(_inDialogue); }
        if ((_dirtyMask & (1 << 2)) != 0) { writer.Put(_detectedByOtherPlayer); }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0) { var __v = reader.GetByte() != 0; InCombat = __v; }
        if ((mask & (1 << 1)) != 0) { var __v = reader.GetByte() != 0; InDialogue = __v; }
        if ((mask & (1 << 2)) != 0) { var __v = reader.GetByte() != 0; DetectedByOtherPlayer = __v; }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatLastChanged ?? 0)) { InCombat = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InCombatLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 1)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InDialogueLastChanged ?? 0)) { InDialogue = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).InDialogueLastChanged = ComponentWriteContext.Current.LastObservedTime; }
        }
        if ((mask & (1 << 2)) != 0)
        {
            var __v = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DetectedByOtherPlayerLastChanged ?? 0)) { DetectedByOtherPlayer = __v; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DetectedByOtherPlayerLastChanged = ComponentWriteContext.Current.LastObservedTime; }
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

    internal void Assign(in PlayerActivityComponent value)
    {
        InCombat = value.InCombat;
        InDialogue = value.InDialogue;
        DetectedByOtherPlayer = value.DetectedByOtherPlayer;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<PlayerActivityComponent, bool> InCombat = new Field<PlayerActivityComponent, bool>(
            0,
            static c => c.InCombat,
            static (ref PlayerActivityComponent c, bool v) => c.InCombat = v,
            static (ref PlayerActivityComponent c, bool v, int id) => c.InCombat_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 0)) != 0
        );
        public static readonly Field<PlayerActivityComponent, bool> InDialogue = new Field<PlayerActivityComponent, bool>(
            1,
            static c => c.InDialogue,
            static (ref PlayerActivityComponent c, bool v) => c.InDialogue = v,
            static (ref PlayerActivityComponent c, bool v, int id) => c.InDialogue_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 1)) != 0
        );
        public static readonly Field<PlayerActivityComponent, bool> DetectedByOtherPlayer = new Field<PlayerActivityComponent, bool>(
            2,
            static c => c.DetectedByOtherPlayer,
            static (ref PlayerActivityComponent c, bool v) => c.DetectedByOtherPlayer = v,
            static (ref PlayerActivityComponent c, bool v, int id) => c.DetectedByOtherPlayer_SetFromApi(v, id),
            static (c) => (c._apiMask & (1 << 2)) != 0
        );
    }
}
public partial struct PlayerActivityComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("PlayerActivityComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint InCombatLastChanged;
        public uint InDialogueLastChanged;
        public uint DetectedByOtherPlayerLastChanged;
    }
}
