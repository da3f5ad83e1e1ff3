/*
 * Holds two byte-sized script policy values for an ECS entity and tracks each one with two
 * bitmasks: _dirtyMask records fields changed since the last ClearDirty, and _apiMask records
 * fields whose change counts as an API write. Property setters set bits only when the value
 * actually differs. WriteDelta emits the dirty mask followed by the dirty fields, and ReadDelta
 * consumes that same layout. The tracking readers compare the write context's LastObservedTime
 * with per-field timestamps held in a separate ChangeComponent fetched from the conflict resolver,
 * and skip any field whose stored timestamp is newer. Save data uses named byte fields and loads
 * straight into the backing fields.
 */
using System;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using System.ComponentModel;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using System.Runtime.CompilerServices;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    /// <summary>
    /// Field index n in Fields corresponds to bit n in both masks, so bit 0 is Run and bit 1 is
    /// Target. Any added field would need the next bit and must fit within the byte masks.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DeriveINetworkedComponent((SerializableMode)13, false)]
    [DeriveSavableComponent]
    [NativeComponent(false, false)]
    public struct ScriptPolicyComponent : IServerAuthoritative, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, ISavableComponent, ISaveSerializable
    {
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static class Fields
        {
            /// <summary>
            /// Field descriptor for Run: index 0, a getter, a plain setter that goes through the
            /// property, an API setter that also takes an entity id, and a predicate that reads bit
            /// 0 of _apiMask.
            /// </summary>
            public static readonly Field<ScriptPolicyComponent, ScriptRunPolicy> Run = new(0, c => c.Run, (ref ScriptPolicyComponent c, ScriptRunPolicy v) => c.Run = v, (ref ScriptPolicyComponent c, ScriptRunPolicy v, int id) => c.Run_SetFromApi(v, id), c => (c._apiMask & (1 << 0)) != 0);

            public static readonly Field<ScriptPolicyComponent, ScriptTargetPolicy> Target = new(1, c => c.Target, (ref ScriptPolicyComponent c, ScriptTargetPolicy v) => c.Target = v, (ref ScriptPolicyComponent c, ScriptTargetPolicy v, int id) => c.Target_SetFromApi(v, id), c => (c._apiMask & (1 << 1)) != 0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public Type GetChangeComponent()
        {
            // Names the companion component type that the conflict resolver stores per entity for
            // timestamp tracking.
            return typeof(ChangeComponent);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComponentKey("ScriptPolicyComponent.ChangeComponent")]
        public struct ChangeComponent : IComponent
        {
            /// <summary>
            /// Holds the LastObservedTime of the most recently accepted Run write. The tracking
            /// readers compare incoming data against this value.
            /// </summary>
            public uint RunLastChanged;
            public uint TargetLastChanged;
        }

        /// <summary>
        /// Bit 0 marks Run and bit 1 marks Target as changed. Both stay set until ClearDirty is
        /// called.
        /// </summary>
        private byte _dirtyMask;
        /// <summary>
        /// Uses the same bit layout as _dirtyMask. It is set by API writes, or by any write when
        /// AutoMarkApiOnWrite is on.
        /// </summary>
        private byte _apiMask;
        private ScriptRunPolicy _run;
        private bool IsRunDirty() { return (_dirtyMask & (1 << 0)) != 0; }
        /// <summary>
        /// Sets the same bits as the Run setter but leaves the value unchanged.
        /// </summary>
        private void SetRunDirty() { _dirtyMask |= (1 << 0); if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0); }

        public ScriptRunPolicy Run
        {
            get => _run;
            set
            {
                // Assigning an equal value leaves both masks untouched, so an unchanged field
                // produces nothing in WriteDelta.
                if (_run != value)
                {
                    _run = value;
                    _dirtyMask |= (1 << 0);
                    if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0);
                }
            }
        }

        /// <summary>
        /// Sets the API bit whenever the value changes, regardless of AutoMarkApiOnWrite. It stamps
        /// RunLastChanged even if the value was equal, so later incoming data with an older
        /// LastObservedTime is rejected for this field.
        /// </summary>
        private void Run_SetFromApi(ScriptRunPolicy value, int id)
        {
            if (_run != value)
            {
                _run = value;
                _dirtyMask |= (1 << 0);
                _apiMask |= (1 << 0);
            }
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            {
                BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RunLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RunNotifyChanged(int id)
        {
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            {
                BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RunLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
        }private ScriptTargetPolicy _target;
        private bool IsTargetDirty() { return (_dirtyMask & (1 << 1)) != 0; }
        private void SetTargetDirty() { _dirtyMask |= (1 << 1); if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 1); }

        public ScriptTargetPolicy Target
        {
            get => _target;
            set
            {
                // Follows the same rule as Run: only a differing value sets bit 1.
                if (_target != value)
                {
                    _target = value;
                    _dirtyMask |= (1 << 1);
                    if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 1);
                }
            }
        }

        /// <summary>
        /// Target counterpart of Run_SetFromApi, using bit 1 and TargetLastChanged.
        /// </summary>
        private void Target_SetFromApi(ScriptTargetPolicy value, int id)
        {
            if (_target != value)
            {
                _target = value;
                _dirtyMask |= (1 << 1);
                _apiMask |= (1 << 1);
            }
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            {
                BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void TargetNotifyChanged(int id)
        {
            // Stamps TargetLastChanged only, and does nothing when no conflict resolver is set.
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            {
                BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag()
        {
            // Clears every API bit but leaves the dirty bits as they are.
            _apiMask = 0;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag(int field)
        {
            // Clears one bit. For example, with _apiMask 0b11 and field 1, the mask becomes 0b11 &
            // ~0b10 = 0b01.
            _apiMask = (byte)(_apiMask & ~(1 << field));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly bool ChangedFromApi
        {
            get { return _apiMask != 0; }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkChangedFromApi()
        {
            // Replaces the API bits with the current dirty bits, so earlier API bits on fields
            // that are not dirty are dropped.
            _apiMask = _dirtyMask;
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkAllChangedFromApi()
        {
            // Sets both defined bits, giving a value of 3.
            _apiMask = (byte)((1 << 0) | (1 << 1));
        }

        public void Serialize(NetDataWriter writer)
        {
        // The full snapshot is exactly two bytes, Run then Target, with no mask. Deserialize must
        // read them in the same order.
        writer.Put((byte)_run);
        writer.Put((byte)_target);
        }

        public void Deserialize(NetDataReader reader)
        {
            ScriptRunPolicy runValue = default;
            runValue = (ScriptRunPolicy)reader.GetByte();
            // Assigns through the property, so a differing value marks the field dirty, and also
            // marks the API bit if AutoMarkApiOnWrite is on.
            Run = runValue;
            ScriptTargetPolicy targetValue = default;
            targetValue = (ScriptTargetPolicy)reader.GetByte();
            Target = targetValue;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeserializeTracking(NetDataReader reader, int id)
        {
            // Accepts the value when LastObservedTime is at least the stored timestamp, and equal
            // timestamps are accepted. Without a resolver the comparison is against 0, which an
            // unsigned time always passes. For example, with a stored 120 and an observed 118, the
            // byte is skipped.
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null ? BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RunLastChanged : 0))
            {
                ScriptRunPolicy runValue = default;
                runValue = (ScriptRunPolicy)reader.GetByte();
                Run = runValue;
                if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                {
                    BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RunLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // Reads and discards the rejected byte so that the reader stays positioned at the
                // Target byte.
                reader.GetByte();
            }
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null ? BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetLastChanged : 0))
            {
                ScriptTargetPolicy targetValue = default;
                targetValue = (ScriptTargetPolicy)reader.GetByte();
                Target = targetValue;
                if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                {
                    BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // Discards the rejected Target byte to keep the stream consumed by the same amount
                // in both branches.
                reader.GetByte();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteDelta(NetDataWriter writer)
        {
            // Layout is the mask byte, then one byte per set bit in bit order. For example, a mask
            // of 0b10 writes [2, target].
            byte dirty = _dirtyMask;
            writer.Put(dirty);
            if ((_dirtyMask & (1 << 0)) != 0)
            {
                writer.Put((byte)_run);
            }
            if ((_dirtyMask & (1 << 1)) != 0)
            {
                writer.Put((byte)_target);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDelta(NetDataReader reader)
        {
            // Only bits 0 and 1 are examined. A field whose bit is clear is absent from the stream
            // and keeps its current value.
            var flags = reader.GetByte();
            if ((flags & (1 << 0)) != 0)
            {
                ScriptRunPolicy runValue = default;
                runValue = (ScriptRunPolicy)reader.GetByte();
                Run = runValue;
            }
            if ((flags & (1 << 1)) != 0)
            {
                ScriptTargetPolicy targetValue = default;
                targetValue = (ScriptTargetPolicy)reader.GetByte();
                Target = targetValue;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDeltaTracking(NetDataReader reader, int id)
        {
            var flags = reader.GetByte();
            if ((flags & (1 << 0)) != 0)
            {
                // Same timestamp rule as DeserializeTracking, but applied only when the delta
                // actually carries Run.
                if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null ? BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RunLastChanged : 0))
                {
                ScriptRunPolicy runValue = default;
                    runValue = (ScriptRunPolicy)reader.GetByte();
                    Run = runValue;
                    if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                    {
                        BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RunLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
                    }
                }
                else
                {
                    // Discards the rejected Run byte so that the Target byte, if flagged, is read
                    // from the right position.
                    reader.GetByte();
                }
            }
            if ((flags & (1 << 1)) != 0)
            {
                if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null ? BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetLastChanged : 0))
                {
                ScriptTargetPolicy targetValue = default;
                    targetValue = (ScriptTargetPolicy)reader.GetByte();
                    Target = targetValue;
                    if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                    {
                        BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TargetLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
                    }
                }
                else
                {
                    // Discards the rejected Target byte when it is older than the stored
                    // timestamp.
                    reader.GetByte();
                }
            }
        }

        [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDirty()
        {
            // Resets the dirty bits only, so ChangedFromApi can stay true after this call.
            _dirtyMask = 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public bool IsDirty => _dirtyMask != 0;

        [MethodImpl(MethodImplOptions.AggressiveInlining), EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearDirty(int field)
        {
            // Clears the dirty bit for one field index, using the same arithmetic as
            // ClearApiFlag(int).
            _dirtyMask = (byte)(_dirtyMask & ~(1 << field));
        }

        /// <summary>
        /// Copies values through the properties, so only the fields that differ from the current
        /// values become dirty.
        /// </summary>
        internal void Assign(in ScriptPolicyComponent value)
        {
            Run = value.Run;
            Target = value.Target;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly string SaveName { get { return "ScriptPolicyComponent"; } }

        /// <summary>
        /// Version number reported alongside SaveName for the save format written below.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly ushort SaveVersion { get { return 1; } }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
        {
            // The key names "Run" and "Target" must match the ones that ReadSave looks up.
            writer.BeginObject();
            writer.Name("Run");
            writer.Write((byte)_run);
            writer.Name("Target");
            writer.Write((byte)_target);
            writer.EndObject();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadSave(ISaveReader reader, ISaveLoadContext context)
        {
            reader.BeginObject();
            if (reader.TryName("Run"))
            {
                // A missing key leaves the field unchanged. Values go straight into the backing
                // fields, so loading sets neither dirty nor API bits.
                _run = (ScriptRunPolicy)reader.ReadByte();
            }
            if (reader.TryName("Target"))
            {
                _target = (ScriptTargetPolicy)reader.ReadByte();
            }
            reader.EndObject();
        }
    }
}
