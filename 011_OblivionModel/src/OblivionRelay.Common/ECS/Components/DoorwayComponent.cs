/*
 * Holds whether a doorway is open, stored as a byte in a sequential-layout struct, and tracks
 * changes with a one-bit dirty mask and API mask for network deltas. The value reaches other peers
 * as a full byte or as a mask-prefixed delta. Tracking reads apply it only when
 * ComponentWriteContext.Current.LastObservedTime is at least the stored IsOpenLastChanged. It is
 * also saved as a named object entry, whose read path writes the byte directly and raises no dirty
 * bits.
 */
#pragma warning disable
using BraviLor.Api.ECS;
using BraviLor.Api.Multiplayer;
using LiteNetLib.Utils;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BraviLor.Api.Saves;

using System.Numerics;
using BraviLor.Api.Idents;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
/// <summary>Generated component: DoorwayComponent</summary>
[DeriveINetworkedComponent(SerializableMode.NetAndDisk)]
[StructLayout(LayoutKind.Sequential)]
[NativeComponent(fullBurst: false, cachedPtrs: false)]
[global::BraviLor.Api.Generators.DeriveSavableComponent]
public struct DoorwayComponent : IServerAuthoritative, INetworkedComponent, ISavableComponent
{
    /// <summary>
    /// Only bit 0 is used, for IsOpen, in both masks.
    /// </summary>
    private byte _dirtyMask;
    private byte _apiMask;
    /// <summary>
    /// Any non-zero byte reads as open; the setter stores only 0 or 1, but ReadSave stores whatever
    /// byte the save holds.
    /// </summary>
    [global::BraviLor.Api.Attributes.BoolNativeAccessMethods] private byte _isOpen;


    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent()
    {
        return typeof(ChangeComponent);
    }

    private bool IsIsOpenDirty()
    {
        return (_dirtyMask & (1 << 0)) != 0;
    }

    private void SetIsOpenDirty()
    {
        _dirtyMask |= (byte)(1 << 0);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite) { _apiMask |= (byte)(1 << 0); }
    }

    public bool IsOpen
    {
        get { return _isOpen != 0; }
        set {
            // Compares as bool, so a stored 2 and a new true count as equal and nothing is marked.
            if ((_isOpen != 0) != value)
            {
                _isOpen = value ? (byte)1 : (byte)0;
                _dirtyMask |= (byte)(1 << 0);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) { _apiMask |= (byte)(1 << 0); }
            }
        }
    }

    /// <summary>
    /// API write path; the id picks the ChangeComponent whose IsOpenLastChanged is stamped, even
    /// when the value already matched.
    /// </summary>
    private void IsOpen_SetFromApi(bool value, int id)
    {
        // Only set dirty and apimask if value changed to avoid races with
        // networked value updates causing feedback loops where each
        // redundant set causes a new delta broadcast round trip.
        if ((_isOpen != 0) != value)
        {
            _isOpen = value ? (byte)1 : (byte)0;
            _dirtyMask |= (byte)(1 << 0);
            _apiMask |= (byte)(1 << 0);
        }

        // ALWAYS update the timestamp.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsOpenNotifyChanged(int id)
    {
        // Stamps the time only; the value and both masks stay as they are.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag() { _apiMask = 0; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearApiFlag(int field) { _apiMask = (byte)(_apiMask & ~(1 << field)); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkChangedFromApi() { _apiMask = _dirtyMask; }

    /// <summary>
    /// 1 is the only field bit, so this marks IsOpen alone.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void MarkAllChangedFromApi() { _apiMask = 1; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Index 0 matches the IsOpen bit in both masks.
        /// </summary>
        public static readonly Field<DoorwayComponent, bool> IsOpen = new(0,
            c => c.IsOpen,
            (ref DoorwayComponent c, bool v) => { c.IsOpen = v; },
            (ref DoorwayComponent c, bool v, int e) => { c.IsOpen_SetFromApi(v, e); },
            c => (c._apiMask & (1 << 0)) != 0);
    }

    /// <summary>
    /// Time of the last accepted IsOpen write, looked up through the conflict resolver by id.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("DoorwayComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        public uint IsOpenLastChanged;
    }

    public void Serialize(NetDataWriter writer)
    {
        // Writes the stored byte unchanged; the reader turns any non-zero byte into true and
        // stores it as 1.
        writer.Put(_isOpen);
    }

    public void Deserialize(NetDataReader reader)
    {
        this.IsOpen = reader.GetByte() != 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Equal times favour the incoming value, and without a resolver the stored time counts as
        // 0. Example: stored 50 and observed 50 applies the byte.
        if (
            ComponentWriteContext.Current.LastObservedTime >=
            (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOpenLastChanged ?? 0)) // If the incoming time was last, no conflict.
        {
            this.IsOpen = reader.GetByte() != 0;
            if (ComponentWriteContext.Current.ConflictResolver != null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            //CONFLICT! LWW CONFLICT RESOLUTION.
            reader.GetByte(); //Discard
        }
    }


    /// <summary>
    /// WriteDelta leaves the mask set, so until this runs the IsOpen byte is sent again with each
    /// delta.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty() { _dirtyMask = 0; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    public void ClearDirty(int field) { _dirtyMask = (byte)(_dirtyMask & ~(1 << field)); }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // A delta is the mask byte plus, when bit 0 is set, the IsOpen byte: two bytes for a
        // change, one byte otherwise.
        byte mask = _dirtyMask;
        writer.Put(mask);
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            writer.Put(_isOpen);
        }
    }
    [EditorBrowsable(EditorBrowsableState.Never)]

    public void ReadDelta(NetDataReader reader)
    {
        // Uses the sender's mask; an applied value becomes locally dirty through the setter.
        byte mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            this.IsOpen = reader.GetByte() != 0;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Only a present field is conflict-checked; a mask of 0 leaves both the value and the
        // timestamp alone.
        byte mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            if (
                ComponentWriteContext.Current.LastObservedTime >=
                (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOpenLastChanged ?? 0)) // If the incoming time was last, no conflict.
            {
                this.IsOpen = reader.GetByte() != 0;
                if (ComponentWriteContext.Current.ConflictResolver != null)
                {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                //CONFLICT! LWW CONFLICT RESOLUTION.
                reader.GetByte(); //Discard
            }
        }
    }


    /// <summary>
    /// Name and version identify this entry in save data.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "DoorwayComponent";

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(global::BraviLor.Api.Saves.ISaveWriter writer, global::BraviLor.Api.Saves.ISaveWriteContext context)
    {
        // Writes one named entry holding the raw byte.
        writer.BeginObject();
        writer.Name("IsOpen");
        writer.Write(_isOpen);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(global::BraviLor.Api.Saves.ISaveReader reader, global::BraviLor.Api.Saves.ISaveLoadContext context)
    {
        reader.BeginObject();
        // A missing IsOpen name keeps the current value; the byte is stored directly, bypassing
        // the setter, so no dirty or API bit is raised and no timestamp changes.
        if (reader.TryName("IsOpen")) { _isOpen = reader.ReadByte(); }
        reader.EndObject();
    }

    /// <summary>
    /// Goes through the setter, so IsOpen is marked dirty only if it differs.
    /// </summary>
    internal void Assign(in DoorwayComponent value)
    {
        this.IsOpen = value.IsOpen;
    }
}
