using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// The target cell to move an entity to
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.All)]
public struct CellHandoffTargetComponent : INetworkedComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    /// <summary>
    /// Contains the "last changed" ticks of the values, used to negotiate conflicts.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("CellHandoffTargetComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        public uint CellLastChanged;
    }

    /// <summary>
    /// Whether the target cell has been modified.
    /// </summary>
    private bool IsCellDirty() { return (_dirtyMask & 1) != 0; }

    /// <summary>
    /// Marks the target cell as modified.
    /// </summary>
    private void SetCellDirty() {
        _dirtyMask |= 1;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
    }

    public FullCellId Cell {
        get => _cell;
        set { if (!_cell.Equals(value)) { _cell = value; _dirtyMask |= 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1; } }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CellNotifyChanged(int id) {
        var r = ComponentWriteContext.Current.ConflictResolver;
        if (r != null) r.GetChangeComponent<ChangeComponent>(id).CellLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Sets <see cref="_cell"/> from the API, marks it dirty and changed from API,
    /// and records the change time.<br/>
    /// Called by <see cref="Fields.Cell"/>, not user-code.
    /// </summary>
    /// <see cref="Fields.Cell"/>
    private void Cell_SetFromApi(FullCellId value, int id) {
        if (!_cell.Equals(value)) { _cell = value; _dirtyMask |= 1; _apiMask |= 1; }
        var r = ComponentWriteContext.Current.ConflictResolver;
        if (r != null) r.GetChangeComponent<ChangeComponent>(id).CellLastChanged = ComponentWriteContext.Current.LastObservedTime;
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
    public void MarkAllChangedFromApi() { _apiMask = 1; }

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
        _cell.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    { 
        FullCellId _cell_tmp;
        _cell_tmp = default; _cell_tmp.Deserialize(reader);
        Cell = _cell_tmp;
    }

    /// <summary>
    /// Cell ident of the target where the entities should be moved during the cell handoff process.
    /// </summary>
    FullCellId _cell;
    /// <summary>
    /// Conflict-resolved reading: a field is applied only if it is not older than its last recorded change.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, Int32 id)
    {
        var _now = ComponentWriteContext.Current.LastObservedTime;
        var _resolver = ComponentWriteContext.Current.ConflictResolver;
        if (_now >= (uint)(_resolver?.GetChangeComponent<ChangeComponent>(id).CellLastChanged ?? 0))
        { 
            FullCellId _cell_tmp;
            _cell_tmp = default; _cell_tmp.Deserialize(reader);
            Cell = _cell_tmp;
            if (ComponentWriteContext.Current.ConflictResolver != null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CellLastChanged =
                    ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            FullCellId _Cell__discard;
            _Cell__discard = default; _Cell__discard.Deserialize(reader);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        byte d = _dirtyMask; writer.Put(d);
        if ((_dirtyMask & 1) != 0) _cell.Serialize(writer);
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        byte d = reader.GetByte();
        if ((d & 1) != 0)
        {  
            FullCellId _cell_tmp;
            _cell_tmp = default; _cell_tmp.Deserialize(reader);
            Cell = _cell_tmp;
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
            if (_now >= (uint)(_resolver?.GetChangeComponent<ChangeComponent>(id).CellLastChanged ?? 0))
            {  
                FullCellId _cell_tmp;
                _cell_tmp = default; _cell_tmp.Deserialize(reader);
                Cell = _cell_tmp;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CellLastChanged =
                        ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                FullCellId _Cell__discard;
                _Cell__discard = default; _Cell__discard.Deserialize(reader);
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

    internal void Assign(in CellHandoffTargetComponent value) { ref CellHandoffTargetComponent c = ref this; CellHandoffTargetComponent v = value;
        c.Cell = v.Cell;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<CellHandoffTargetComponent, FullCellId> Cell = new Field<CellHandoffTargetComponent, FullCellId>(0, c => c.Cell, (ref CellHandoffTargetComponent c, FullCellId v) => { c.Cell = v; }, (ref CellHandoffTargetComponent c, FullCellId v, Int32 __id) => { c.Cell_SetFromApi(v, __id); }, static c => (c._apiMask & 1) != 0);
    }
}
