/*
 * Holds a door's open-by-default flag and a linked reference id as a networked, savable ECS
 * component, with one bit per field in a dirty mask and an API mask (bit 0 the flag, bit 1 the
 * id). The setters only change the value and raise bits when the new value differs. Serialize and
 * Deserialize send both fields, while WriteDelta and ReadDelta send a mask byte followed only by
 * the flagged fields, in bit order. The tracking readers look up the entity's ChangeComponent
 * through the ConflictResolver and apply a field only when LastObservedTime is not older than that
 * field's stamp. WriteSave and ReadSave persist the raw backing fields by name.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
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
using Friflo.Engine.ECS;
using System;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DeriveINetworkedComponent(SerializableMode.RuntimeOnly | SerializableMode.Save, false)]
    [DeriveSavableComponent]
    public struct DoorwaySeedOriginComponent: IMappingContext<Entity>, IServerAuthoritative, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, ISavableComponent, ISaveSerializable
    {
        /// <summary>
        /// Pending-change bits: bit 0 is IsOpenByDefault and bit 1 is LinkedRefId. WriteDelta uses
        /// them to choose which fields to send, and ClearDirty resets them.
        /// </summary>
        private byte _dirtyMask;
        /// <summary>
        /// Uses the same bit layout as _dirtyMask but marks changes that count as API writes. A
        /// property setter sets a bit only when AutoMarkApiOnWrite is on, while the _SetFromApi
        /// methods always set it.
        /// </summary>
        private byte _apiMask;
        /// <summary>
        /// A nonzero byte means true. Keeping it as a byte lets the network and save paths write it
        /// as a single byte directly.
        /// </summary>
        [BoolNativeAccessMethods] private byte _isOpenByDefault;
        private uint _linkedRefId;

        // --- REQUIRED FORWARDERS ---
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Type GetChangeComponent() => typeof(ChangeComponent);

        // --- PROPERTIES ---
        private bool IsIsOpenByDefaultDirty() => (_dirtyMask & (1 << 0)) != 0;

        /// <summary>
        /// Raises the dirty bit without comparing or changing the stored value, so the field is
        /// resent even if it is unchanged.
        /// </summary>
        private void SetIsOpenByDefaultDirty()
        {
            _dirtyMask |= 1 << 0;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 0;
        }

        public bool IsOpenByDefault
        {
            get => _isOpenByDefault != 0;
            set
            {
                // Assigning the value already held is a no-op, so the field stays clean and stays
                // out of the next delta. For example, a stored 1 followed by assigning true
                // changes nothing.
                if ((_isOpenByDefault != 0) != value)
                {
                    // Normalizes the stored byte to exactly 0 or 1.
                    _isOpenByDefault = (byte)(value ? 1 : 0);
                    _dirtyMask |= 1 << 0;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 0;
                }
            }
        }

        /// <summary>
        /// Sets the API bit on a real change even when AutoMarkApiOnWrite is off. It also stamps
        /// the last-change time when the value is equal, so remote writes observed earlier than
        /// this stamp are rejected later by the tracking readers.
        /// </summary>
        private void IsOpenByDefault_SetFromApi(bool value, int id)
        {
            if ((_isOpenByDefault != 0) != value)
            {
                _isOpenByDefault = (byte)(value ? 1 : 0);
                _dirtyMask |= 1 << 0;
                _apiMask |= 1 << 0;
            }
            // Without a ConflictResolver, no timestamp is kept for this field.
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenByDefaultLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        /// <summary>
        /// Only refreshes the field's stamp to LastObservedTime and touches neither the value nor
        /// the masks. It suits changes that were applied through another path.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void IsOpenByDefaultNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenByDefaultLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        private bool IsLinkedRefIdDirty() => (_dirtyMask & (1 << 1)) != 0;

        /// <summary>
        /// Works like SetIsOpenByDefaultDirty, but for bit 1.
        /// </summary>
        private void SetLinkedRefIdDirty()
        {
            _dirtyMask |= 1 << 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 1 << 1;
        }

        public uint LinkedRefId
        {
            get => _linkedRefId;
            set
            {
                // Like the flag setter, equal values leave the masks untouched.
                if (_linkedRefId != value)
                {
                    _linkedRefId = value;
                    _dirtyMask |= 1 << 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                        _apiMask |= 1 << 1;
                }
            }
        }

        /// <summary>
        /// Follows the same rules as IsOpenByDefault_SetFromApi, applied to bit 1 and
        /// LinkedRefIdLastChanged.
        /// </summary>
        private void LinkedRefId_SetFromApi(uint value, int id)
        {
            if (_linkedRefId != value)
            {
                _linkedRefId = value;
                _dirtyMask |= 1 << 1;
                _apiMask |= 1 << 1;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LinkedRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void LinkedRefIdNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LinkedRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        // --- NETWORKED API BACKING ---
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void ClearApiFlag() => _apiMask = 0;
        /// <summary>
        /// The field argument is a bit index. For example, ClearApiFlag(1) on a mask of 0b11 leaves
        /// 0b01.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly bool ChangedFromApi => _apiMask != 0;

        /// <summary>
        /// Copies the dirty bits so that exactly the fields pending for the next delta count as API
        /// changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void MarkChangedFromApi() => _apiMask = _dirtyMask;
        /// <summary>
        /// (1 &lt;&lt; 2) - 1 is 3, which sets both field bits.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void MarkAllChangedFromApi() => _apiMask = (byte)((1 << 2) - 1);

        // --- REMOTE PLAYER INTERPOLATION & SERIALIZATION ---
        public void Serialize(NetDataWriter writer)
        {
            // The order must match Deserialize and DeserializeTracking: one byte, then one uint,
            // for five bytes in total.
            writer.Put(_isOpenByDefault);                       // bool

            writer.Put(_linkedRefId);                           // uint
        }

        public void Deserialize(NetDataReader reader)
        {
            // Goes through the setters, so a received value that differs from the local one raises
            // the dirty bit, and also the API bit when auto-marking is on.
            IsOpenByDefault = reader.GetByte() != 0;         // bool

            LinkedRefId = reader.GetUInt();                  // uint

        }

        // --- IN-PLACE TRACKING DESERIALIZATION ---
        // Mirrors Deserialize() but takes the entity id to update the ConflictResolver.
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeserializeTracking(NetDataReader reader, int id)
        {
            // The newest observation wins. With a stamp of 120, a LastObservedTime of 100 skips
            // the field, while 150 applies it and restamps it to 150. Without a resolver the stamp
            // counts as 0.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOpenByDefaultLastChanged ?? 0))
            {
                IsOpenByDefault = reader.GetByte() != 0;         // bool

            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenByDefaultLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Reads and discards the byte so the reader stays aligned for the uint that
                // follows.
                reader.GetByte();
            }

            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LinkedRefIdLastChanged ?? 0))
            {
                LinkedRefId = reader.GetUInt();                  // uint

            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LinkedRefIdLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Discarded for the same reason, which leaves the reader just past this
                // component's data.
                reader.GetUInt();
            }
        }

        // --- PARTIAL DELTAS FOR MULTIPLAYER SYNC ---
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteDelta(NetDataWriter writer)
        {
            // The mask goes first so the reader knows which fields follow. For example, a mask of
            // 0b10 is followed by only the 4-byte uint, for five bytes in total.
            byte mask = _dirtyMask;
            writer.Put(mask);

            // Fields are written in bit order, and ReadDelta and ReadDeltaTracking must read them
            // in that same order.
            if ((_dirtyMask & (1 << 0)) != 0) writer.Put(_isOpenByDefault);

            if ((_dirtyMask & (1 << 1)) != 0) writer.Put(_linkedRefId);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDelta(NetDataReader reader)
        {
            byte mask = reader.GetByte();
            // An unset bit means that field's bytes are absent, so nothing is read for it.
            if ((mask & (1 << 0)) != 0) IsOpenByDefault = reader.GetByte() != 0;

            if ((mask & (1 << 1)) != 0) LinkedRefId = reader.GetUInt();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDeltaTracking(NetDataReader reader, int id)
        {
            // Combines the delta mask with the per-field timestamp check from DeserializeTracking.
            // A stale field is still read so later fields stay aligned.
            byte mask = reader.GetByte();
            if ((mask & (1 << 0)) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IsOpenByDefaultLastChanged ?? 0))
                {
                    IsOpenByDefault = reader.GetByte() != 0;

                    if (ComponentWriteContext.Current.ConflictResolver != null)
                        ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsOpenByDefaultLastChanged =
                            ComponentWriteContext.Current.LastObservedTime;
                }
                else
                {
                    // Discards the stale flag byte.
                    reader.GetByte();
                }
            }
            if ((mask & (1 << 1)) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LinkedRefIdLastChanged ?? 0))
                {
                    LinkedRefId = reader.GetUInt();

                    if (ComponentWriteContext.Current.ConflictResolver != null)
                        ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LinkedRefIdLastChanged =
                            ComponentWriteContext.Current.LastObservedTime;
                }
                else
                {
                    // Discards the stale uint.
                    reader.GetUInt();
                }
            }
        }

        /// <summary>
        /// After this call, a WriteDelta writes only a zero mask byte with no fields.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void ClearDirty() => _dirtyMask = 0;
        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsDirty => _dirtyMask != 0;
        /// <summary>
        /// Clears a single bit by index, leaving the other field's pending state untouched.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)] public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

        // ASSIGN: Copies properties through their setters
        internal void Assign(in DoorwaySeedOriginComponent value)
        {
            // Copies through the setters so that only fields whose values differ become dirty.
            IsOpenByDefault = value.IsOpenByDefault;

            LinkedRefId = value.LinkedRefId;
        }

        // --- TRACKING API ---
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static class Fields
        {
            /// <summary>
            /// Each descriptor bundles the bit index, which matches the mask bit, along with a
            /// getter, a plain setter, an API setter that takes the entity id, and a test for the
            /// field's API bit.
            /// </summary>
            public static readonly Field<DoorwaySeedOriginComponent, bool> IsOpenByDefault =
                new Field<DoorwaySeedOriginComponent, bool>(0, static c => c.IsOpenByDefault, static (ref c, v) => c.IsOpenByDefault = v, static (ref c, v, e) => c.IsOpenByDefault_SetFromApi(v, e), static c => (c._apiMask & (1 << 0)) != 0);
            public static readonly Field<DoorwaySeedOriginComponent, uint> LinkedRefId =
                new Field<DoorwaySeedOriginComponent, uint>(1, static c => c.LinkedRefId, static (ref c, v) => c.LinkedRefId = v, static (ref c, v, e) => c.LinkedRefId_SetFromApi(v, e), static c => (c._apiMask & (1 << 1)) != 0);
        }

        /// <summary>
        /// Per-entity last-change stamps, kept as a separate component that the ConflictResolver
        /// returns by entity id.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComponentKey(nameof(DoorwaySeedOriginComponent) + "." + nameof(ChangeComponent))]
        public struct ChangeComponent: IComponent
        {
            public uint IsOpenByDefaultLastChanged;
            public uint LinkedRefIdLastChanged;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly string SaveName => nameof(DoorwaySeedOriginComponent);

        /// <summary>
        /// The version number of the save layout written by WriteSave.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly ushort SaveVersion => 1;

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
        {
            // Writes the raw backing values under the property names: the flag as its stored byte
            // and the id as a uint.
            writer.BeginObject();
            writer.Name(nameof(IsOpenByDefault));
            writer.Write(_isOpenByDefault);
            writer.Name(nameof(LinkedRefId));
            writer.Write(_linkedRefId);
            writer.EndObject();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadSave(ISaveReader reader, ISaveLoadContext context)
        {
            reader.BeginObject();
            // Each field is read only when its name is present, so a missing entry keeps the
            // current value. The backing fields are assigned directly, so loading raises no dirty
            // or API bits.
            if (reader.TryName(nameof(IsOpenByDefault)))
            {
                _isOpenByDefault = reader.ReadByte();
            }
            if (reader.TryName(nameof(LinkedRefId)))
            {
                _linkedRefId = reader.ReadUInt();
            }
            reader.EndObject();
        }
    }
}
