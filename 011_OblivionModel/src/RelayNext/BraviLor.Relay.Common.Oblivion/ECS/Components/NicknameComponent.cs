/*
 * An ECS component that holds one fixed-size nickname and tracks its changes for network sync and
 * save files. The setter sets bit 0 of _dirtyMask only when the value really changes. It also sets
 * bit 0 of _apiMask when the current ComponentWriteContext asks for that; writes through the API
 * field accessor always set it. Full and delta serialization write the value, and their tracking
 * variants apply an incoming value only if it is not older than the timestamp in the resolver's
 * ChangeComponent for that entity id. Callers clear both masks themselves with ClearDirty and
 * ClearApiFlag.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.All, true)]
[DeriveSavableComponent]
public struct NicknameComponent : INetworkedComponent, ISavableComponent
{
     /// <summary>
     /// Writes compare with Equals first, so assigning an equal value leaves both masks unchanged.
     /// </summary>
     private NativeString256 _nickname;
     /// <summary>
     /// Bit 0 stands for Nickname. It is read by IsDirty and WriteDelta and is only reset by
     /// ClearDirty.
     /// </summary>
     private byte _dirtyMask;
     /// <summary>
     /// Bit 0 is set when the change counts as coming from the API; ChangedFromApi and the Fields
     /// accessor test it.
     /// </summary>
     private byte _apiMask;

     [EditorBrowsable(EditorBrowsableState.Never)]
     public global::System.Type GetChangeComponent() => typeof(ChangeComponent);

    // ================================================================
    // Per-field dirty helpers
    // ================================================================

    private bool IsNicknameDirty() => (_dirtyMask & (1 << 0)) != 0;

    /// <summary>
    /// Sets the same bits as the setter, but without comparing or storing a value.
    /// </summary>
    private void SetNicknameDirty()
    {
        _dirtyMask |= (byte)(1 << 0);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 0);
    }

    // ================================================================
    // Full read/write with dirty tracking
    // ================================================================

    public NativeString256 Nickname
    {
        readonly get => _nickname;
        set
        {
            // Without this equality guard, re-assigning the same nickname would mark it dirty and
            // send a needless delta.
            if (!_nickname.Equals(value))
            {
                _nickname = value;
                _dirtyMask |= (byte)(1 << 0);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= (byte)(1 << 0);
            }
        }
    }

    /// <summary>
    /// Unlike the setter, this always sets the API bit when the value changes. It also stamps the
    /// timestamp even when the value is unchanged, so later incoming updates with an older observed
    /// time are rejected.
    /// </summary>
    private void Nickname_SetFromApi(NativeString256 value, int id)
    {
        if (!_nickname.Equals(value))
        {
            _nickname = value;
            _dirtyMask |= (byte)(1 << 0);
            _apiMask |= (byte)(1 << 0);
        }

        // When no ConflictResolver is present, the null-conditional skips the whole timestamp
        // assignment.
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NicknameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ================================================================
    // NotifyChanged (conflict resolution)
    // ================================================================

     [EditorBrowsable(EditorBrowsableState.Never)]
     public void NicknameNotifyChanged(int id)
     {
         // Records a change time for this id without touching the value or either mask.
         ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NicknameLastChanged = ComponentWriteContext.Current.LastObservedTime;
     }

    // ================================================================
    // API Changed Flag
    // ================================================================

     [EditorBrowsable(EditorBrowsableState.Never)]
     [MethodImpl(MethodImplOptions.AggressiveInlining)]
     public void ClearApiFlag() => _apiMask = 0;

     /// <summary>
     /// Example: with field 0, ~(1 &lt;&lt; 0) is 0xFE, so only bit 0 is cleared.
     /// </summary>
     [EditorBrowsable(EditorBrowsableState.Never)]
     [MethodImpl(MethodImplOptions.AggressiveInlining)]
     public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    /// <summary>Whether this component was changed from the API since the last ClearApiFlag.</summary>
     [EditorBrowsable(EditorBrowsableState.Never)]
     public readonly bool ChangedFromApi => _apiMask != 0;

     /// <summary>
     /// Replaces any earlier API bits with a copy of the current dirty bits.
     /// </summary>
     [EditorBrowsable(EditorBrowsableState.Never)]
     [MethodImpl(MethodImplOptions.AggressiveInlining)]
     public void MarkChangedFromApi() => _apiMask = _dirtyMask;

     /// <summary>
     /// Sets bit 0, the component's only field.
     /// </summary>
     [EditorBrowsable(EditorBrowsableState.Never)]
     [MethodImpl(MethodImplOptions.AggressiveInlining)]
     public void MarkAllChangedFromApi() => _apiMask = 1;

    // ================================================================
    // Serialization
    // ================================================================

    public void Serialize(NetDataWriter writer)
    {
        // Writes the value with no mask byte, unlike WriteDelta; Deserialize must be its
        // counterpart.
        _nickname.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        NativeString256 _tmp_nickname = default(NativeString256); _tmp_nickname.Deserialize(reader);
        // Assigning through the setter marks the field dirty when the received value differs.
        Nickname = _tmp_nickname;
    }

     [EditorBrowsable(EditorBrowsableState.Never)]
     public void DeserializeTracking(NetDataReader reader, int id)
     {
         // The writer time is read once and used both for the comparison and the new stamp.
         uint _writerTime = ComponentWriteContext.Current.LastObservedTime;

         // Always read
        NativeString256 _tmp_nickname = default(NativeString256); _tmp_nickname.Deserialize(reader);

         // Example: stored time 100 and writer time 120 means the value is applied and the stamp
         // becomes 120; writer time 90 means it is discarded. Equal times are applied. With no
         // resolver the comparison is against 0, so the value is always applied.
         if (_writerTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NicknameLastChanged ?? 0))
         {
             // Conditionally write
            Nickname = _tmp_nickname;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NicknameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        // Else: discard (value already read)
    }

     [EditorBrowsable(EditorBrowsableState.Never)]
     public void WriteDelta(NetDataWriter writer)
     {
         // The mask byte is written even when it is zero, so the reader always consumes one byte.
         // The dirty bits are not cleared here; call ClearDirty after sending.
         byte _cache_dirtyMask = _dirtyMask;
         writer.Put(_cache_dirtyMask);
         if ((_dirtyMask & (1 << 0)) != 0)
         {
             _nickname.Serialize(writer);
         }
     }

     [EditorBrowsable(EditorBrowsableState.Never)]
     public void ReadDelta(NetDataReader reader)
     {
         // The sender's mask decides what follows. Mask 0 means only this one byte is consumed.
         byte mask = reader.GetByte();
         if ((mask & (1 << 0)) != 0)
         {
             NativeString256 _tmp_nickname = default(NativeString256); _tmp_nickname.Deserialize(reader);
             Nickname = _tmp_nickname;
         }
     }

     [EditorBrowsable(EditorBrowsableState.Never)]
     public void ReadDeltaTracking(NetDataReader reader, int id)
     {
         // The timestamp check runs only when the sender flagged the field, matching the layout
         // WriteDelta produced.
         byte _mask = reader.GetByte();
         if ((_mask & (1 << 0)) != 0) // Nickname
         {
             uint _writerTime = ComponentWriteContext.Current.LastObservedTime;

             // Always read
        NativeString256 _tmp_nickname = default(NativeString256); _tmp_nickname.Deserialize(reader);

             // Same rule as in DeserializeTracking: an older writer time leaves the value and its
             // stamp unchanged.
             if (_writerTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NicknameLastChanged ?? 0))
             {
                 // Conditionally write
            Nickname = _tmp_nickname;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NicknameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            // Else: discard (value already read)
        }
    }

    // ================================================================
    // Dirty tracking
    // ================================================================

     [EditorBrowsable(EditorBrowsableState.Never)]
     [MethodImpl(MethodImplOptions.AggressiveInlining)]
     public void ClearDirty() => _dirtyMask = 0;

     /// <summary>
     /// True when any field has an unsent change.
     /// </summary>
     [EditorBrowsable(EditorBrowsableState.Never)]
     public bool IsDirty => _dirtyMask != 0;

     [EditorBrowsable(EditorBrowsableState.Never)]
     [MethodImpl(MethodImplOptions.AggressiveInlining)]
     public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

    /// <summary>
    /// Goes through the setter, so the field is marked dirty only when the value actually differs.
    /// </summary>
    internal void Assign(in NicknameComponent value)
    {
        Nickname = value.Nickname;
    }

     [EditorBrowsable(EditorBrowsableState.Never)]
     public static class Fields
     {
        /// <summary>
        /// Field index 0, followed by a getter, a plain setter, an API setter that takes the entity
        /// id, and a test of API bit 0.
        /// </summary>
        public static readonly Field<NicknameComponent, NativeString256> Nickname = new (0, static c => c.Nickname, static (ref NicknameComponent c, NativeString256 v) => c.Nickname = v, static (ref NicknameComponent c, NativeString256 v, int id) => c.Nickname_SetFromApi(v, id), static c => (c._apiMask & (1 << 0)) != 0);
    }

    // ================================================================
    // ISavableComponent implementation
    // ================================================================

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "NicknameComponent";

    /// <summary>
    /// Version 1 of the layout written by WriteSave.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        // Writes the nested object Nickname { wide, value } as the save layout.
        writer.BeginObject();
        writer.Name("Nickname");
        writer.BeginObject();
        writer.Name("wide"); writer.Write(_nickname.IsWide);
        writer.Name("value"); writer.Write(_nickname.ToString());
        writer.EndObject();
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        // Reads the keys in the order WriteSave wrote them. The value is assigned straight to the
        // field, so loading sets no dirty or API bits. If Nickname is missing, the current value
        // is kept.
        if (reader.TryName("Nickname")) { reader.BeginObject(); reader.Name("wide"); bool _nickname_wide = reader.ReadBool(); reader.Name("value"); string _nicknameRaw = reader.ReadString(); _nickname = new NativeString256(_nicknameRaw, _nickname_wide); reader.EndObject(); }
        reader.EndObject();
    }

     /// <summary>
     /// A separate ECS component looked up by entity id through the resolver; it holds the last
     /// accepted change time for each field.
     /// </summary>
     [ComponentKey("NicknameComponent.ChangeComponent")]
     [EditorBrowsable(EditorBrowsableState.Never)]
     public struct ChangeComponent : Friflo.Engine.ECS.IComponent
     {
         /// <summary>
         /// The observed time of the last accepted write, which incoming updates are compared
         /// against.
         /// </summary>
         public uint NicknameLastChanged;
     }
}
