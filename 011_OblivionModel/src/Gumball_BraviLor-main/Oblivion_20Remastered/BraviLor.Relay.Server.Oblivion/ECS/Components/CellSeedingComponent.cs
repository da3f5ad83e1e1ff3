using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Seeding status for cells (fresh respawned).
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.All)]
[DeriveSavableComponent]
public struct CellSeedingComponent : INetworkedComponent, ISavableComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    /// <summary>
    /// Contains reference to the "last changed" ticks of the values, used to negotiate conflicts.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("CellSeedingComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        public uint IsSeededLastChanged;
        public uint RespawnedAtGameHoursLastChanged;
    }

    /// <summary>
    /// Whether the seeded flag has been modified.
    /// </summary>
    private bool IsIsSeededDirty() { return (_dirtyMask & 1) != 0; }

    /// <summary>
    /// Marks the seeded flag as modified.
    /// </summary>
    private void SetIsSeededDirty() {
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
    }

    public Boolean IsSeeded {
        get => _isSeeded != 0;
        set { if ((_isSeeded != 0) != value ) { _isSeeded = (byte)(value ? 1 : 0); _dirtyMask |= 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsSeededNotifyChanged(int id) {
        var r = ComponentWriteContext.Current.ConflictResolver;
        if (r != null) r.GetChangeComponent<ChangeComponent>(id).IsSeededLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Sets <see cref="_isSeeded"/> from the API, marks it dirty and changed from API,
    /// and records the change time.<br/>
    /// Called by <see cref="Fields.IsSeeded"/>, not user-code.
    /// </summary>
    /// <see cref="Fields.IsSeeded"/>
    private void IsSeeded_SetFromApi(Boolean value, int id) {
        if ((_isSeeded != 0) != value ) { _isSeeded = (byte)(value ? 1 : 0); _dirtyMask |= 1; _apiMask |= 1; }
        var r = ComponentWriteContext.Current.ConflictResolver;
        if (r != null) r.GetChangeComponent<ChangeComponent>(id).IsSeededLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Whether the respawn time has been modified.
    /// </summary>
    private bool IsRespawnedAtGameHoursDirty() { return (_dirtyMask & 2) != 0; }

    /// <summary>
    /// Marks the respawn time as modified.
    /// </summary>
    private void SetRespawnedAtGameHoursDirty() {
        _dirtyMask |= 2;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2;
    }

    public Single RespawnedAtGameHours {
        get => _respawnedAtGameHours;
        set { if (_respawnedAtGameHours == 0f != (value == 0f) || Math.Abs(_respawnedAtGameHours - value) > 0.1f) { _respawnedAtGameHours = value; _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void RespawnedAtGameHoursNotifyChanged(int id) {
        var r = ComponentWriteContext.Current.ConflictResolver;
        if (r != null) r.GetChangeComponent<ChangeComponent>(id).RespawnedAtGameHoursLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Sets <see cref="_respawnedAtGameHours"/> from the API, marks it dirty and changed from API,
    /// and records the change time.<br/>
    /// Called by <see cref="Fields.RespawnedAtGameHours"/>, not user-code.
    /// </summary>
    /// <see cref="Fields.RespawnedAtGameHours"/>
    private void RespawnedAtGameHours_SetFromApi(Single value, int id) {
        if (_respawnedAtGameHours == 0f != (value == 0f) || Math.Abs(_respawnedAtGameHours - value) > 0.1f) { _respawnedAtGameHours = value; _dirtyMask |= 2; _apiMask |= 2; }
        var r = ComponentWriteContext.Current.ConflictResolver;
        if (r != null) r.GetChangeComponent<ChangeComponent>(id).RespawnedAtGameHoursLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Clears the received-from-API mask.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() { _apiMask = 0; }

    /// <summary>
    /// Clears the received-from-API flag of one field.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(Int32 field) { _apiMask = (byte)(_apiMask & ~(1 << field)); }

    /// <summary>
    /// Identifies fields that are received from API.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly Boolean ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() { _apiMask = _dirtyMask; }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() { _apiMask = 3; }

    /// <summary>
    /// Fields which have been modified, bitmask. Written when a new value is not the same as the current value.
    /// </summary>
    Byte _dirtyMask;
    /// <summary>
    /// Fields whose value change came from the API, bitmask.
    /// </summary>
    Byte _apiMask;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_isSeeded);
        writer.Put(_respawnedAtGameHours);
    }

    public void Deserialize(NetDataReader reader)
    { 
        var _isSeeded_tmp = new Byte();
        _isSeeded_tmp = reader.GetByte();
        IsSeeded = _isSeeded_tmp != 0;
        var _respawnedAtGameHours_tmp = new Single();
        _respawnedAtGameHours_tmp = reader.GetFloat();
        RespawnedAtGameHours = _respawnedAtGameHours_tmp;
    }

    /// <summary>
    /// Is the cell a freshly respawned one? True if the cell was seeded recently (no players had this cell activated since).
    /// </summary>
    [BoolNativeAccessMethods]
    Byte _isSeeded;
    /// <summary>
    /// At what time did the cell seeding occur (game hours)? 
    /// </summary>
    Single _respawnedAtGameHours;
    /// <summary>
    /// Conflict-resolved reading: each field is applied only if it is not older than its last recorded change.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, Int32 id)
    {
        var _now = ComponentWriteContext.Current.LastObservedTime;
        var _resolver = ComponentWriteContext.Current.ConflictResolver;
        if (_now >= (uint)(_resolver?.GetChangeComponent<ChangeComponent>(id).IsSeededLastChanged ?? 0))
        { Byte _isSeeded_tmp = 0;
            _isSeeded_tmp = reader.GetByte();
            IsSeeded = _isSeeded_tmp != 0;
            if (ComponentWriteContext.Current.ConflictResolver != null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsSeededLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            Byte _IsSeeded__discard;
            _IsSeeded__discard = reader.GetByte();
        }
        var _nowRespawned = ComponentWriteContext.Current.LastObservedTime;
        var _resolverRespawned = ComponentWriteContext.Current.ConflictResolver;
        if (_nowRespawned >= (uint)(_resolverRespawned?.GetChangeComponent<ChangeComponent>(id).RespawnedAtGameHoursLastChanged ?? 0))
        { Single _respawnedAtGameHours_tmp;
            _respawnedAtGameHours_tmp = reader.GetFloat();
            RespawnedAtGameHours = _respawnedAtGameHours_tmp;
            if (ComponentWriteContext.Current.ConflictResolver != null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RespawnedAtGameHoursLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            Single _RespawnedAtGameHours__discard;
            _RespawnedAtGameHours__discard = reader.GetFloat();
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        byte d = _dirtyMask; writer.Put(d);
        if ((_dirtyMask & 1) != 0) writer.Put(_isSeeded);
        if ((_dirtyMask & 2) != 0) writer.Put(_respawnedAtGameHours);
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        byte d = reader.GetByte();
        if ((d & 1) != 0)
        {  
            Byte _isSeeded_tmp = default;
            _isSeeded_tmp = reader.GetByte();
            IsSeeded = _isSeeded_tmp != 0;
        }
        if ((d & 2) != 0)
        {  
            Single _respawnedAtGameHours_tmp;
            _respawnedAtGameHours_tmp = reader.GetFloat();
            RespawnedAtGameHours = _respawnedAtGameHours_tmp;
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, Int32 id)
    {
        byte d = reader.GetByte();
        if ((d & 1) != 0)
        {
            var _now = ComponentWriteContext.Current.LastObservedTime;
            var _resolver = ComponentWriteContext.Current.ConflictResolver;
            if (_now >= (uint)(_resolver?.GetChangeComponent<ChangeComponent>(id).IsSeededLastChanged ?? 0))
            { Byte _isSeeded_tmp = default;
            _isSeeded_tmp = reader.GetByte();
                IsSeeded = _isSeeded_tmp != 0;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsSeededLastChanged =
                        ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                Byte _IsSeeded__discard;
                _IsSeeded__discard = reader.GetByte();
            }
        }
        if ((d & 2) != 0)
        {
            var _now = ComponentWriteContext.Current.LastObservedTime;
            var _resolver = ComponentWriteContext.Current.ConflictResolver;
            if (_now >= (uint)(_resolver?.GetChangeComponent<ChangeComponent>(id).RespawnedAtGameHoursLastChanged ?? 0))
            {  
                Single _respawnedAtGameHours_tmp;
                _respawnedAtGameHours_tmp = reader.GetFloat();
                RespawnedAtGameHours = _respawnedAtGameHours_tmp;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RespawnedAtGameHoursLastChanged =
                        ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                Single _RespawnedAtGameHours__discard;
                _RespawnedAtGameHours__discard = reader.GetFloat();
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() { _dirtyMask = 0; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Boolean IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(Int32 field) { _dirtyMask = (byte)(_dirtyMask & ~(1 << field)); }

    internal void Assign(in CellSeedingComponent value) { ref CellSeedingComponent c = ref this; CellSeedingComponent v = value;
        c.IsSeeded = v.IsSeeded; v = value;
        c.RespawnedAtGameHours = v.RespawnedAtGameHours;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<CellSeedingComponent, Boolean> IsSeeded = new Field<CellSeedingComponent, Boolean>(0, c => c.IsSeeded, (ref CellSeedingComponent c, Boolean v) => { c.IsSeeded = v; }, (ref CellSeedingComponent c, Boolean v, Int32 __id) => { c.IsSeeded_SetFromApi(v, __id); }, static c => (c._apiMask & 1) != 0);
        public static readonly Field<CellSeedingComponent, Single> RespawnedAtGameHours = new Field<CellSeedingComponent, Single>(1, c => c.RespawnedAtGameHours, (ref CellSeedingComponent c, Single v) => { c.RespawnedAtGameHours = v; }, (ref CellSeedingComponent c, Single v, Int32 __id) => { c.RespawnedAtGameHours_SetFromApi(v, __id); }, static c => (c._apiMask & 2) != 0);
    }

    /// <summary>
    /// Naming of the savable component. <see cref="ISavableComponent"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly String SaveName => "CellSeedingComponent";

    /// <summary>
    /// Version of the savable component. <see cref="ISavableComponent"/>.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly UInt16 SaveVersion => 1;

    /// <summary>
    /// Writes the component data into the save writer.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {           
        writer.BeginObject();
        writer.Name("IsSeeded");
        writer.Write(_isSeeded);
        writer.Name("RespawnedAtGameHours");
        writer.Write(_respawnedAtGameHours);
        writer.EndObject();
    }

    /// <summary>
    /// Reads data from the save reader into the instance of the savable component.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("IsSeeded"))
        { _isSeeded = reader.ReadByte(); }
        if (reader.TryName("RespawnedAtGameHours"))
        { _respawnedAtGameHours = reader.ReadFloat(); }
        reader.EndObject();
    }
}
