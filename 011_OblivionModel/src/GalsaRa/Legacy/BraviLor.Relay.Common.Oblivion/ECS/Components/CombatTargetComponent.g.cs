using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib;
using LiteNetLib.Utils;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent(NetworkVisibility.All)]
internal struct CombatTargetComponent : INetworkedComponent
{
    // Dirty tracking fields
    private byte _dirtyMask;    // Fields changed from any source (game, API, network)
    private byte _apiMask;      // Fields changed by external API
    private NetworkId _target;

    /// <summary>
    /// Static field definitions for mod API access.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<CombatTargetComponent, NetworkId> Target =
            new(0, c => c.Target, (ref CombatTargetComponent c, NetworkId v) => c.Target = v, (ref CombatTargetComponent c, NetworkId v, int e) => c.Target_SetFromApi(v, e), c => (c._apiMask & (1 << 0)) != 0);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    [ComponentKey("CombatTargetComponent.ChangeComponent")]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint TargetLastChanged;
    }

    
    private bool IsTargetDirty() => (_dirtyMask & (1 << 0)) != 0;
    private void SetTargetDirty() { _dirtyMask |= (byte)(1 << 0); if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); }

    /// <summary>
    /// Gets or sets the Target.
    /// </summary>
    public NetworkId Target
    {
        get => _target;
        set { 
            if (!_target.Equals(value)) { 
                _target = value; 
                _dirtyMask |= (byte)(1 << 0); 
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (byte)(1 << 0); 
            } 
        }
    }

    /// <summary>
    /// Set Target from external API (marks as API change).
    /// </summary>
    private void Target_SetFromApi(NetworkId value, int id)
    {
        if (!_target.Equals(value)) 
        { 
            _target = value; 
            _dirtyMask |= (byte)(1 << 0); 
            _apiMask |= (byte)(1 << 0); 
        }
        // Update change tracking for API changes
        // Use LastObservedTime so API changes win over frozen/network-sourced values
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Notify that Target was changed by game logic (via ref access).
    /// Call this after modifying Target through a ref obtained from Read().
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void TargetNotifyChanged(int id)
    {
        // Update change tracking
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== Dirty Tracking API =====
    // Automatic API marking is handled in property setters via ComponentWriteContext

    /// <summary>
    /// Clears the API dirty flag.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() => _apiMask = 0;

    /// <summary>
    /// Clears a specific field's API flag by ordinal.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    /// <summary>
    /// True if any field was changed from the mod API this tick.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Marks all dirty fields as API changes.
    /// This ensures in-place struct mutations via ref are recognized as API changes.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    /// <summary>
    /// Marks change from API.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() => _apiMask = 1;

    // ===== INetSerializable (Full state) =====

    /// <summary>
    /// Serializes the full component state.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        _target.Serialize(writer);
    }

    /// <summary>
    /// Deserializes the full component state.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        var target = default(NetworkId); target.Deserialize(reader); Target = target;
    }

    /// <summary>
    /// Tracking-aware deserialize: respects LWW conflict resolution.
    /// Fields whose LastChanged tick is newer than the observed time are skipped.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        uint observedTime = ComponentWriteContext.Current.LastObservedTime;
        var tracker = ComponentWriteContext.Current.ConflictResolver;
        uint targetChangedTime = (uint)(tracker?.GetChangeComponent<ChangeComponent>(id).TargetLastChanged ?? 0);
        if (observedTime >= targetChangedTime) { var target = default(NetworkId); target.Deserialize(reader); Target = target; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = ComponentWriteContext.Current.LastObservedTime; } 
        else { var skipped = default(NetworkId); skipped.Deserialize(reader); } // skip: remote value older
    }

    // ===== Delta Serialization (Send - only dirty fields) =====

    /// <summary>
    /// Writes delta data for dirty fields.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        byte mask = _dirtyMask; // Read once, reuse
        writer.Put(mask);
        if ((_dirtyMask & (1 << 0)) != 0) { _target.Serialize(writer); }
    }

    /// <summary>
    /// Reads delta data for dirty fields.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        byte mask = reader.GetByte(); if ((mask & (1 << 0)) != 0) { var target = default(NetworkId); target.Deserialize(reader); Target = target; }
    }

    /// <summary>
    /// Tracking-aware delta read: checks field dirty bit first, then conflict resolution per field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        byte mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            uint observedTime = ComponentWriteContext.Current.LastObservedTime;
            var tracker = ComponentWriteContext.Current.ConflictResolver;
            uint targetChangedTime = (uint)(tracker?.GetChangeComponent<ChangeComponent>(id).TargetLastChanged ?? 0);
            if (observedTime >= targetChangedTime) { var target = default(NetworkId); target.Deserialize(reader); Target = target; ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = ComponentWriteContext.Current.LastObservedTime; } 
            else { var skipped = default(NetworkId); skipped.Deserialize(reader); } // skip: remote value older
        }
    }

    // ===== Utility Methods =====

    /// <summary>
    /// Clears dirty flags after sync.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty() => _dirtyMask = 0;

    /// <summary>
    /// True if any field is dirty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    /// <summary>
    /// Clears a specific field's dirty flag by ordinal.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never), MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

    // ===== Internal Assignment =====
    internal void Assign(in CombatTargetComponent value)
    {
        this.Target = value.Target;
    }

}
