/*
 * Holds two DifficultyTier values, damage dealt and damage taken, as an ECS component that can be
 * sent over the network and saved. Each field owns one bit in two byte masks: the dirty mask
 * records changes since the last ClearDirty, and the API mask records which of those changes are
 * attributed to the API. WriteDelta sends the dirty mask and then only the flagged fields, and
 * ReadDelta reads them back in the same order. The tracking readers check per-field timestamps in
 * the nested ChangeComponent, obtained through the conflict resolver on
 * ComponentWriteContext.Current, and drop incoming values older than the last recorded change.
 */
using System;
using System.Runtime.CompilerServices;
using System.ComponentModel;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using Friflo.Engine.ECS;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Saves;
using BraviLor.Api.Mapping.Data;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DeriveINetworkedComponent(SerializableMode.ExposeCode | SerializableMode.ExposeDelta | SerializableMode.ExposeTypeId)]
    [NativeComponent(excludeStandardMask: false, excludeApiMask: false)]
    [DeriveSavableComponent]
    public struct DifficultyComponent : IServerAuthoritative, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable, ISavableComponent, ISaveSerializable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public Type GetChangeComponent()
        {
            return typeof(ChangeComponent);
        }

        /// <summary>
        /// Bit 0 is DamageDealt and bit 1 is DamageTaken; setters set a bit only when the value
        /// actually changes, and only ClearDirty clears it.
        /// </summary>
        private byte _dirtyMask;
        /// <summary>
        /// Uses the same bit layout as _dirtyMask; ChangedFromApi and the predicates in Fields read
        /// it, and the two masks are cleared independently.
        /// </summary>
        private byte _apiMask;
        private DifficultyTier _damageDealt;
        private DifficultyTier _damageTaken;

        private bool IsDamageDealtDirty() { return ((_dirtyMask & 1) != 0); }

        private void SetDamageDealtDirty() {
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) {
                _apiMask |= 1;
            }
        }

        public DifficultyTier DamageDealt
        {
            get { return _damageDealt; }
            // Assigning the current value changes neither mask, so a no-op write produces no
            // delta; the API bit is raised only when the write context has AutoMarkApiOnWrite on.
            set {
                if (_damageDealt != value) {
                    _damageDealt = value;
                    _dirtyMask |= 1;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite) {
                        _apiMask |= 1;
                    }
                }
            }
        }

        /// <summary>
        /// Unlike the plain setter, this always raises the API bit on a change. When a resolver
        /// exists, it stamps DamageDealtLastChanged with LastObservedTime even if the value was
        /// unchanged.
        /// </summary>
        private void DamageDealt_SetFromApi(DifficultyTier value, int id)
        {
            if (_damageDealt != value) {
                _damageDealt = value;
                _dirtyMask |= 1;
                _apiMask |= 1;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null) {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageDealtLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DamageDealtNotifyChanged(int id) {
            if (ComponentWriteContext.Current.ConflictResolver != null) {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageDealtLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        private bool IsDamageTakenDirty() { return ((_dirtyMask & 2) != 0); }

        private void SetDamageTakenDirty() {
            _dirtyMask |= 2;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) {
                _apiMask |= 2;
            }
        }

        public DifficultyTier DamageTaken
        {
            get { return _damageTaken; }
            set {
                if (_damageTaken != value) {
                    _damageTaken = value;
                    _dirtyMask |= 2;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite) {
                        _apiMask |= 2;
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors DamageDealt_SetFromApi for bit 1 and the DamageTakenLastChanged stamp.
        /// </summary>
        private void DamageTaken_SetFromApi(DifficultyTier value, int id)
        {
            if (_damageTaken != value) {
                _damageTaken = value;
                _dirtyMask |= 2;
                _apiMask |= 2;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null) {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageTakenLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DamageTakenNotifyChanged(int id) {
            if (ComponentWriteContext.Current.ConflictResolver != null) {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageTakenLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }

        
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag() {
            _apiMask = 0;
        }
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag(int field) {
            // field is a bit index matching Fields: 0 for DamageDealt, 1 for DamageTaken; for
            // field 1 the mask is ~2, leaving only bit 0 intact.
            _apiMask &= (byte)~(1 << field);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly bool ChangedFromApi { get { return _apiMask != 0; } }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkChangedFromApi() {
            // Copies the dirty bits, so every pending change counts as an API change and any API
            // bit without a matching dirty bit is dropped.
            _apiMask = _dirtyMask;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkAllChangedFromApi() {
            // 3 sets both field bits at once, whatever the dirty state.
            _apiMask = 3;
        }

        
        /// <summary>
        /// Full snapshot with no mask: one byte per field in fixed order, always two bytes.
        /// </summary>
        public void Serialize(NetDataWriter writer)
        {
            writer.Put((byte)_damageDealt);
            writer.Put((byte)_damageTaken);
        }

        /// <summary>
        /// Reads in the same order Serialize writes and assigns through the setters, so fields that
        /// differ get dirty bits (and API bits if auto-marking is on).
        /// </summary>
        public void Deserialize(NetDataReader reader)
        {
            var v_damageDealt = Values.DifficultyTier.Unset;
            v_damageDealt = (Values.DifficultyTier)reader.GetByte();
            DamageDealt = v_damageDealt;
            var v_damageTaken = Values.DifficultyTier.Unset;
            v_damageTaken = (Values.DifficultyTier)reader.GetByte();
            DamageTaken = v_damageTaken;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeserializeTracking(NetDataReader reader, int id)
        {
            // A field is accepted when LastObservedTime is at least its stored stamp; without a
            // resolver the stamp falls back to 0, so it is always accepted. Example: stamp 120
            // with observed 115 skips it, while observed 120 accepts it.
            if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DamageDealtLastChanged ?? 0)) {
                var v_damageDealt = Values.DifficultyTier.Unset;
                v_damageDealt = (Values.DifficultyTier)reader.GetByte();
                DamageDealt = v_damageDealt;
                if (ComponentWriteContext.Current.ConflictResolver != null) {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageDealtLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            } else {
                // The rejected byte must still be consumed so DamageTaken is read from the right
                // offset.
                reader.GetByte();
            }
            if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DamageTakenLastChanged ?? 0)) {
                var v_damageTaken = Values.DifficultyTier.Unset;
                v_damageTaken = (Values.DifficultyTier)reader.GetByte();
                DamageTaken = v_damageTaken;
                if (ComponentWriteContext.Current.ConflictResolver != null) {
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageTakenLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            } else {
                reader.GetByte();
            }
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteDelta(NetDataWriter writer)
        {
            // Layout is the mask byte, then DamageDealt if bit 0 is set, then DamageTaken if bit 1
            // is set; with only DamageTaken dirty that is mask 2 plus one byte. The dirty mask is
            // not cleared here; callers use ClearDirty.
            var mask = _dirtyMask;
            writer.Put(mask);
            if ((_dirtyMask & 1) != 0)
            {
                writer.Put((byte)_damageDealt);
            }
            if ((_dirtyMask & 2) != 0)
            {
                writer.Put((byte)_damageTaken);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDelta(NetDataReader reader)
        {
            // Branches on the mask read from the stream, not on the local dirty state, so it stays
            // in step with whatever the sender wrote.
            var mask = reader.GetByte();
            if ((mask & 1) != 0)
            {
                var v_damageDealt = Values.DifficultyTier.Unset;
                v_damageDealt = (Values.DifficultyTier)reader.GetByte();
                DamageDealt = v_damageDealt;
            }
            if ((mask & 2) != 0)
            {
                var v_damageTaken = Values.DifficultyTier.Unset;
                v_damageTaken = (Values.DifficultyTier)reader.GetByte();
                DamageTaken = v_damageTaken;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDeltaTracking(NetDataReader reader, int id)
        {
            // Combines the delta layout with the per-field staleness check from
            // DeserializeTracking.
            var mask = reader.GetByte();
            if ((mask & 1) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DamageDealtLastChanged ?? 0)) {
                    var v_damageDealt = Values.DifficultyTier.Unset;
                    v_damageDealt = (Values.DifficultyTier)reader.GetByte();
                    DamageDealt = v_damageDealt;
                    if (ComponentWriteContext.Current.ConflictResolver != null) {
                        ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageDealtLastChanged = ComponentWriteContext.Current.LastObservedTime;
                    }
                } else {
                    // A stale value is skipped, but its byte is still read so DamageTaken stays
                    // aligned.
                    reader.GetByte();
                }
            }
            if ((mask & 2) != 0)
            {
                if (ComponentWriteContext.Current.LastObservedTime >= (uint)(ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DamageTakenLastChanged ?? 0)) {
                    var v_damageTaken = Values.DifficultyTier.Unset;
                    v_damageTaken = (Values.DifficultyTier)reader.GetByte();
                    DamageTaken = v_damageTaken;
                    if (ComponentWriteContext.Current.ConflictResolver != null) {
                        ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DamageTakenLastChanged = ComponentWriteContext.Current.LastObservedTime;
                    }
                } else {
                    reader.GetByte();
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDirty() {
            // Clears only the dirty bits; API bits survive until ClearApiFlag.
            _dirtyMask = 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsDirty { get { return _dirtyMask != 0; } }

        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDirty(int field) {
            // Uses the same bit indexing as ClearApiFlag(int).
            _dirtyMask &= (byte)~(1 << field);
        }

        /// <summary>
        /// Copies through the setters, so only fields that differ from the current values become
        /// dirty.
        /// </summary>
        internal void Assign(in DifficultyComponent value) {
            DamageDealt = value.DamageDealt;
            DamageTaken = value.DamageTaken;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static class Fields {
            /// <summary>
            /// The first argument is the field index matching the mask bit (0 and 1). The lambdas
            /// give a getter, a plain setter, an API setter that takes the entity id, and a test of
            /// the field's API bit.
            /// </summary>
            public static readonly Field<DifficultyComponent, DifficultyTier> DamageDealt = new(0, c => c.DamageDealt, (ref c, v) => c.DamageDealt = v, (ref c, v, e) => c.DamageDealt_SetFromApi(v, e), c => ((c._apiMask & 1) != 0));
            public static readonly Field<DifficultyComponent, DifficultyTier> DamageTaken = new(1, c => c.DamageTaken, (ref c, v) => c.DamageTaken = v, (ref c, v, e) => c.DamageTaken_SetFromApi(v, e), c => ((c._apiMask & 2) != 0));
        }

        [ComponentKey("DifficultyComponent.ChangeComponent")]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public struct ChangeComponent : Friflo.Engine.ECS.IComponent {
            /// <summary>
            /// Holds LastObservedTime values written by the setters and readers above; the default
            /// 0 lets any incoming time pass the staleness check.
            /// </summary>
            public uint DamageDealtLastChanged;
            public uint DamageTakenLastChanged;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly string SaveName { get { return nameof(DifficultyComponent); } }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly ushort SaveVersion { get { return 1; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteSave(ISaveWriter writer, ISaveWriteContext context) {
            writer.BeginObject();
            writer.Name("DamageDealt");
            writer.Write((byte)_damageDealt);
            writer.Name("DamageTaken");
            writer.Write((byte)_damageTaken);
            writer.EndObject();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadSave(ISaveReader reader, ISaveLoadContext context) {
            reader.BeginObject();
            // A name that is absent leaves the current value. Backing fields are assigned
            // directly, so loading sets no dirty or API bits and no timestamps, and nothing goes
            // out in the next delta.
            if (reader.TryName("DamageDealt")) { _damageDealt = (DifficultyTier)reader.ReadByte(); }
            if (reader.TryName("DamageTaken")) { _damageTaken = (DifficultyTier)reader.ReadByte(); }
            reader.EndObject();
        }
    }
}
