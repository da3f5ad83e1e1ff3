/*
 * Holds one list of WorldFlagEntry values as a networked ECS component, and tracks changes to it
 * for full and delta replication with time-based conflict resolution. Local writes go through the
 * SetFlags, Add, Insert, RemoveAt and Clear methods, which set bit 0 of _dirtyMask and, when the
 * current ComponentWriteContext asks for it, bit 0 of _apiMask. Serialize and Deserialize move the
 * whole list. WriteDelta and ReadDelta put a dirty-mask byte first and send the list only when bit
 * 0 is set. The Tracking variants compare the incoming observation time with the FlagsLastChanged
 * stamp in ChangeComponent, then either apply the list or read it and discard it so the reader
 * stays aligned.
 */
#nullable enable
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using System;
using BraviLor.Api.Mapping;
using BraviLor.Api;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;


namespace BraviLor.Relay.Common.Oblivion.ECS.Components {
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DeriveINetworkedComponent(
    SerializableMode.Delta | SerializableMode.NonGenerated,false)]
    [NativeComponent(false, false)]
    public struct WorldStateComponent 
    : INativeInit
    , INetworkedComponent
    , INetSerializable
    {
        /// <summary>
        /// _dirtyMask records local changes not yet sent, and _apiMask records changes to report as
        /// API-originated. The one field owns bit 0 of each, and every shown write either sets that
        /// bit, clears it or copies the other mask, so both masks hold only 0 or 1.
        /// </summary>
        private byte _dirtyMask, _apiMask;

        /// <summary>
        /// The component's actual state. It stays uncreated until Init or the first SetFlags, and
        /// Serialize and WriteDelta send an uncreated list as count 0.
        /// </summary>
        private NativeList<WorldFlagEntry> _flags;
        /// <summary>
        /// Per-thread scratch lists, one per decoding path, reused across calls so decoding never
        /// shares a buffer between threads or between the apply and skip branches. Each is created
        /// on first use with the persistent allocator and cleared before it is refilled.
        /// </summary>
        [System.ThreadStatic] private static NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> _threadLocal0; // Deserialize
        [System.ThreadStatic] private static NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> _threadLocal1; // DeserializeTracking
        [System.ThreadStatic] private static NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> _threadLocal2; // DeserializeTracking (skip)
        [System.ThreadStatic] private static NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> _threadLocal3; // ReadDelta
        [System.ThreadStatic] private static NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> _threadLocal4; // ReadDeltaTracking
        [System.ThreadStatic] private static NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> _threadLocal5; // ReadDeltaTracking (skip)

        /// <summary>
        /// Creates the list with room for 8 entries using the caller's allocator. The whole-list
        /// setters fall back to the persistent allocator if the list was never created.
        /// </summary>
        public void Init(AllocatorKind allocatorKind)
        {
            _flags = new NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>(8, allocatorKind);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public global::System.Type GetChangeComponent() => typeof(ChangeComponent);

        private bool IsFlagsDirty() => (_dirtyMask & 1) != 0;
        private void SetFlagsDirty()
        {
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
        }
        /// <summary>
        /// Read-only view, so callers cannot change entries without going through the marking
        /// setters.
        /// </summary>
        public NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>.ReadOnly GetFlags() => _flags.AsReadOnly();

        /// <summary>
        /// Replaces the list only when it is uncreated or its contents differ per Equals, so
        /// assigning an equal list leaves the masks alone and produces no delta. TryCreate makes
        /// sure a list exists before Assign.
        /// </summary>
        public void SetFlags(in NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> value)
        {
            if (!_flags.IsCreated || !_flags.Equals(in value))
            {
                _flags.TryCreate(AllocatorKind.Persistent);
                _flags.Assign(value);
                _dirtyMask |= 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
            }
        }

        public int FlagsCount => _flags.Count;

        public WorldFlagEntry GetFlags(global::System.Int32 index) => _flags[index];

        /// <summary>
        /// Marks the field dirty only when TrySet returns true.
        /// </summary>
        public void SetFlags(global::System.Int32 index, in WorldFlagEntry value)
        {
            if (_flags.TrySet(index, in value))
            {
                _dirtyMask |= 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
            }
        }

        public bool ContainsFlags(in WorldFlagEntry value) => _flags.Contains(in value);

        /// <summary>
        /// Unlike SetFlags, the Add, Insert, RemoveAt and Clear methods mark the field dirty
        /// unconditionally, even when clearing an empty list.
        /// </summary>
        public void AddFlags(in WorldFlagEntry value)
        {
            _flags.Add(in value);
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
        }

        public void InsertFlags(int index, in WorldFlagEntry value)
        {
            _flags.Insert(index, in value);
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
        }

        public WorldFlagEntry RemoveAtFlags(int index)
        {
            var removed = _flags.RemoveAt(index);
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
            return removed;
        }

        public void ClearFlags()
        {
            _flags.Clear();
            _dirtyMask |= 1;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
        }

        /// <summary>
        /// Entry point for values arriving through the API path. It sets both mask bits without
        /// checking AutoMarkApiOnWrite, and it stamps FlagsLastChanged with the current observation
        /// time even when the list was equal and nothing changed.
        /// </summary>
        private void Flags_SetFromApi(NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> value, int id)
        {
            if (!_flags.IsCreated || !_flags.Equals(in value))
            {
                _flags.TryCreate(AllocatorKind.Persistent);
                _flags.Assign(value);
                _dirtyMask |= 1; _apiMask |= 1;
            }
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }

        /// <summary>
        /// Stamps FlagsLastChanged for entity id without touching the list. It does nothing when no
        /// ConflictResolver is present.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void FlagsNotifyChanged(global::System.Int32 id)
        {
            if (ComponentWriteContext.Current.ConflictResolver != null)
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        /// <summary>
        /// Per-entity companion component that the conflict resolver looks up by id.
        /// FlagsLastChanged holds the observation time of the last accepted change and is 0 until
        /// one is stored.
        /// </summary>
        [Friflo.Engine.ECS.ComponentKey(nameof(WorldStateComponent) + "." + nameof(ChangeComponent))]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public struct ChangeComponent : Friflo.Engine.ECS.IComponent
        {public uint  FlagsLastChanged;}

        /// <summary>
        /// Field descriptor for Flags, built from: index 0, which matches the mask bit; a getter; a
        /// plain setter through SetFlags; an API setter that also takes the entity id; and a test
        /// of API bit 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static class Fields
        {
            public static readonly Field<WorldStateComponent, NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>> Flags = new Field<WorldStateComponent, NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry>>(0, c => c._flags, (ref WorldStateComponent c, NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> v) =>
            {
                c.SetFlags(in v);
            }, (ref WorldStateComponent c, NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.WorldFlagEntry> v, int e) =>
            {
                c.Flags_SetFromApi(v, e);
            }, c => (c._apiMask & (1 << 0)) != 0);
        }

        /// <summary>
        /// True as soon as any API bit is set.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly global::System.Boolean ChangedFromApi => _apiMask != 0;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkChangedFromApi() => _apiMask = _dirtyMask;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void MarkAllChangedFromApi() => _apiMask = 1;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag() => _apiMask = 0;
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

        /// <summary>
        /// Reads the Int32 element count and throws before any element is decoded when the count
        /// exceeds the bytes left in the reader. Callers then exit with _flags unchanged, because
        /// SetFlags is never reached.
        /// </summary>
        private static global::System.Int32 ReadFlagsCount(NetDataReader reader)
        {
            global::System.Int32 count = reader.GetInt();
            if (count > reader.AvailableBytes)
                throw new global::System.IO.InvalidDataException("Flag count exceeds the remaining data.");
            return count;
        }

        /// <summary>
        /// Full snapshot layout: an Int32 count, 0 when the list was never created, followed by
        /// each entry's own serialization in list order.
        /// </summary>
        public void Serialize(NetDataWriter writer)
        {
            global::System.Int32 c_Flags = _flags.IsCreated ? _flags.Count: 0;
            writer.Put(c_Flags);
            if (c_Flags > 0) foreach(var x_Flags in _flags)
            {
                    x_Flags.Serialize(writer);
            }
        }

        /// <summary>
        /// Decodes a full snapshot into this thread's scratch list, then applies it through
        /// SetFlags, so the dirty bit is set only if the contents changed.
        /// </summary>
        public void Deserialize(NetDataReader reader)
        {
            _threadLocal0.TryCreate(AllocatorKind.Persistent);
            global::System.Int32 c_Flags = ReadFlagsCount(reader);
            _threadLocal0.Clear();
            for (int i_Flags = 0; i_Flags < c_Flags; i_Flags++)
            {
                WorldFlagEntry x_Flags = default; x_Flags.Deserialize(reader);
                _threadLocal0.Add(x_Flags);
            }
            SetFlags(in _threadLocal0);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeserializeTracking(NetDataReader reader, int id)
        {
            // Last-writer-wins check. Without a ConflictResolver, lastChanged falls back to 0.
            // When the times are equal, the incoming data wins.
            var peerLastChanged = ComponentWriteContext.Current.LastObservedTime;
            var lastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged ?? 0;
            if(peerLastChanged >= lastChanged)
            {
                _threadLocal1.TryCreate(AllocatorKind.Persistent);
                global::System.Int32 c_Flags = ReadFlagsCount(reader);
                _threadLocal1.Clear();
                for (int i_Flags = 0; i_Flags < c_Flags; i_Flags++)
                {
                    WorldFlagEntry x_Flags = default; x_Flags.Deserialize(reader);
                    _threadLocal1.Add(x_Flags);
                }
                SetFlags(in _threadLocal1);
                // Stamps the accepted change so that an update observed earlier, which arrives
                // later, fails the check and is discarded.
                if (ComponentWriteContext.Current.ConflictResolver != null)
                    ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Rejected update. The entries are still decoded, into a scratch list that is
                // never applied, so the reader moves past them and any data after this component
                // stays aligned.
                _threadLocal2.TryCreate(AllocatorKind.Persistent);
                global::System.Int32 c_Flags = ReadFlagsCount(reader);
                _threadLocal2.Clear();
                for (int i_Flags = 0; i_Flags < c_Flags; i_Flags++)
                {
                    WorldFlagEntry x_Flags = default; x_Flags.Deserialize(reader);
                _threadLocal2.Add(x_Flags);
                }
            }
        }

        /// <summary>
        /// Delta layout: one byte copied from _dirtyMask, then, only if bit 0 is set, the same
        /// count-and-entries layout that Serialize writes. The mask is not cleared here; ClearDirty
        /// does that.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void WriteDelta(NetDataWriter writer)
        {
            writer.Put(_dirtyMask);
            if((_dirtyMask & (1 <<  0)) != 0)
            {
                global::System.Int32 c_Flags = _flags.IsCreated ? _flags.Count: 0;
                writer.Put(c_Flags);
                if (c_Flags > 0) foreach(var x_Flags in _flags)
                {
                    x_Flags.Serialize(writer);
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDelta(NetDataReader reader)
        {
            // The mask byte is always consumed, matching WriteDelta, which always writes it.
            global::System.Int32 dirtyMask = reader.GetByte();
            if((dirtyMask & (1 <<  0)) != 0)
            {
                _threadLocal3.TryCreate(AllocatorKind.Persistent);
                global::System.Int32 c_Flags = ReadFlagsCount(reader);
                _threadLocal3.Clear();
                for (int i_Flags = 0; i_Flags < c_Flags; i_Flags++)
                {
                    WorldFlagEntry x_Flags = default; x_Flags.Deserialize(reader);
                    _threadLocal3.Add(x_Flags);
                }
                // SetFlags marks the field dirty on the receiving side too when the received list
                // differs.
                SetFlags(in _threadLocal3);
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ReadDeltaTracking(NetDataReader reader, int id)
        {
            // The conflict check runs only when bit 0 is set. A delta with an empty mask consumes
            // just its one byte.
            global::System.Int32 dirtyMask = reader.GetByte();
            if((dirtyMask & (1 <<  0)) != 0)
            {
                var peerLastChanged = ComponentWriteContext.Current.LastObservedTime;
                var lastChanged = ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged ?? 0;
                if(peerLastChanged >= lastChanged)
                {
                    _threadLocal4.TryCreate(AllocatorKind.Persistent);
                    global::System.Int32 c_Flags = ReadFlagsCount(reader);
                    _threadLocal4.Clear();
                    for (int i_Flags = 0; i_Flags < c_Flags; i_Flags++)
                    {
                        WorldFlagEntry x_Flags = default; x_Flags.Deserialize(reader);
                        _threadLocal4.Add(x_Flags);
                    }
                    SetFlags(in _threadLocal4);
                    if (ComponentWriteContext.Current.ConflictResolver != null)
                        ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
                else
                {
                    // A skipped payload is read into its own scratch list to keep the stream
                    // position correct.
                    _threadLocal5.TryCreate(AllocatorKind.Persistent);
                    global::System.Int32 c_Flags = ReadFlagsCount(reader);
                    _threadLocal5.Clear();
                    for (int i_Flags = 0; i_Flags < c_Flags; i_Flags++)
                    {
                        WorldFlagEntry x_Flags = default; x_Flags.Deserialize(reader);
                    _threadLocal5.Add(x_Flags);
                    }
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearDirty() => _dirtyMask = 0;

        /// <summary>
        /// True while any bit is set, which here means bit 0 of the Flags field.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public readonly global::System.Boolean IsDirty => _dirtyMask != 0;

        /// <summary>
        /// Clears one dirty bit. For field 0 this turns a mask of 1 into 0.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [MethodImpl(MethodImplOptions.AggressiveInlining)]
        public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);

        /// <summary>
        /// Takes the other component's list through SetFlags, so the masks change only when the
        /// contents differ. The other component's masks are not copied.
        /// </summary>
        internal void Assign(in WorldStateComponent value)
        {
            SetFlags(in value._flags);
        }

        /// <summary>
        /// Releases the list's native memory. The thread-static scratch lists are not released
        /// here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void Dispose()
        {
            _flags.Dispose();

        }

    }
}
