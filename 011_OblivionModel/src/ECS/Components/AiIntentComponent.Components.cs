/*
 * A server-authoritative ECS component that holds a ushort sequence value and a native list of
 * AiIntentEntry, with one bit per field in two masks: bit 0 for LastSeq and bit 1 for Queue.
 * Setters that change a field set its bit in _dirtyMask and, when the current write context asks
 * for it, in _apiMask as well. Serialize and Deserialize move the whole state, while WriteDelta
 * and ReadDelta move only the fields whose dirty bits are set, preceded by the mask byte. The
 * tracking variants check per-field timestamps in ChangeComponent through the conflict resolver,
 * then either apply an incoming value or read and discard it so the reader stays aligned.
 * WriteSave and ReadSave store both fields by name for saves.
 */
using System;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Diagnostics.CodeAnalysis;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using BraviLor.Api.Multiplayer.ConflictResolution;

using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[BraviLor.Api.Multiplayer.Generators.DeriveINetworkedComponent(BraviLor.Api.Serialization.SerializableMode.Server, false)]
[BraviLor.Api.Attributes.NativeComponent(dispose: false, integrated: false)]
[BraviLor.Api.Generators.DeriveSavableComponent]
public struct AiIntentComponent: IServerAuthoritative, IMappingContext<Entity>, INativeInit, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable, IDisposable, ISavableComponent, ISaveSerializable
{
    // ── Native Init ─────────────────────────────────────────────────────

    public void Init(AllocatorKind allocatorKind)
    {
        // Creates the backing list with room for eight entries. AddQueue, InsertQueue, ClearQueue
        // and ReadSave use _queue without calling TryCreate, so they depend on this call or an
        // earlier SetQueue having created the list.
        _queue = new NativeList<AiIntentEntry>(initialCapacity: 8, allocatorKind: allocatorKind);
    }

    // ── Change data component ───────────────────────────────────────────

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsLastSeqDirty() => (_dirtyMask & 1) != 0;
    private void SetLastSeqDirty() { _dirtyMask |= 1; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1; }

    public ushort LastSeq
    {
        get => _lastSeq;
        set
        {
            // Only a real change sets the bits, so assigning the current value leaves the
            // component clean and keeps LastSeq out of the next delta.
            if (_lastSeq != value)
            {
                _lastSeq = value;
                _dirtyMask |= 1;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 1;
            }
        }
    }

    /// <summary>
    /// Reached through Fields.LastSeq's API setter. Unlike the property, it always sets the API bit
    /// on a change. It also stamps LastSeqLastChanged for entity id whenever a resolver is present,
    /// even when the value was equal.
    /// </summary>
    private void LastSeq_SetFromApi(ushort value, int id)
    {
        if (_lastSeq != value)
        {
            _lastSeq = value;
            _dirtyMask |= 1;
            _apiMask   |= 1;
        }

        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id);
            change.LastSeqLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Stamps LastSeq's last-changed time for entity id without touching the value or either mask.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void LastSeqNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id);
            change.LastSeqLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // ── Collection ownership methods ────────────────────────────────────

    private bool IsQueueDirty() => (_dirtyMask & 2) != 0;
    private void SetQueueDirty() { _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; }

    /// <summary>
    /// Gives callers a read-only view, so reading the list never marks it dirty.
    /// </summary>
    public NativeList<AiIntentEntry>.ReadOnly GetQueue() => _queue.AsReadOnly();

    public void SetQueue(in NativeList<AiIntentEntry> value)
    {
        // Rewrites the list when it has not been created yet or differs from value. TryCreate runs
        // before Assign so an uncreated list can take the contents. An equal list leaves both
        // masks as they were.
        if (!_queue.IsCreated || !_queue.Equals(value))
        {
            _queue.TryCreate();
            _queue.Assign(value);
            _dirtyMask |= 2;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2;
        }
    }
    public int QueueCount => _queue.Count;
    public AiIntentEntry GetQueue(int index) => _queue[index];
    public void SetQueue(int index, in AiIntentEntry value)
    {
        // The dirty bit is set only when TrySet reports success, so a rejected index leaves the
        // component clean.
        if (_queue.TrySet(index, value)) { _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; }
    }
    public bool ContainsQueue(in AiIntentEntry value) => _queue.Contains(value);
    public void AddQueue(in AiIntentEntry value) { _queue.Add(value); _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; }
    public void InsertQueue(int index, in AiIntentEntry value) { _queue.Insert(index, value); _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; }
    public AiIntentEntry RemoveAtQueue(int index) { var v = _queue.RemoveAt(index); _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; return v; }
    /// <summary>
    /// Marks the list dirty even when it was already empty, so an empty list is still sent in the
    /// next delta.
    /// </summary>
    public void ClearQueue() { _queue.Clear(); _dirtyMask |= 2; if (ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= 2; }

    /// <summary>
    /// The API-side counterpart for the list, following the same rules as LastSeq_SetFromApi but
    /// stamping QueueLastChanged.
    /// </summary>
    private void Queue_SetFromApi(NativeList<AiIntentEntry> value, int id)
    {
        if (!_queue.IsCreated || !_queue.Equals(value))
        {
            _queue.TryCreate();
            _queue.Assign(value);
            _dirtyMask |= 2;
            _apiMask   |= 2;
        }

        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id);
            change.QueueLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void QueueNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id);
            change.QueueLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    // ── Change tracking flags ───────────────────────────────────────────

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;

    /// <summary>
    /// field is a bit index, 0 for LastSeq and 1 for Queue. For example, ClearApiFlag(1) turns a
    /// mask of 3 into 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field) => _apiMask = (byte)(_apiMask & ~(1 << field));

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Copies the dirty bits into the API mask, so every field changed so far counts as changed
    /// from the API.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    /// <summary>
    /// 3 sets both field bits.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 3;

    // ── INetworkedComponent ─────────────────────────────────────────────

    public void Serialize(NetDataWriter writer)
    {
        // Wire order is the ushort, an int count, then each entry. Deserialize reads back in
        // exactly this order.
        writer.Put(_lastSeq);
        // A list that was never created is written as count 0 with no entries.
        var _queueCount = _queue.IsCreated ? _queue.Count : 0;
        writer.Put(_queueCount);
        if (_queueCount > 0)
        {
            foreach (var item in _queue)
            {
                item.Serialize(writer);
            }
        }
    }

    /// <summary>
    /// Goes through the LastSeq setter and SetQueue, so only values that actually change set dirty
    /// bits.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        var lastSeq = default(ushort);
        lastSeq = reader.GetUShort();
        LastSeq = lastSeq;
        // A per-thread scratch list that is created on first use and cleared before each decode,
        // so repeated calls reuse one list.
        AiIntentComponent.t_threadLocal0.TryCreate();
        var queueCount = reader.GetInt();
        AiIntentComponent.t_threadLocal0.Clear();
        for (var i = 0; i < queueCount; i++) { var item = default(AiIntentEntry); item.Deserialize(reader); AiIntentComponent.t_threadLocal0.Add(item); }
        SetQueue(AiIntentComponent.t_threadLocal0);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // With no resolver, the right side is 0 and the value is always applied. Otherwise, for
        // example, a stored change time of 120 against an observed time of 100 skips the value,
        // while an observed time of 120 applies it because the test is >=.
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiIntentComponent.ChangeComponent>(id).LastSeqLastChanged ?? 0))
        {
            var lastSeq = default(ushort);
            lastSeq = reader.GetUShort();
            LastSeq = lastSeq;
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiIntentComponent.ChangeComponent>(id);
                change.LastSeqLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            // The stale value is still read so that the list data after it starts at the right
            // position.
            reader.GetUShort();
        }
        if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiIntentComponent.ChangeComponent>(id).QueueLastChanged ?? 0))
        {
            AiIntentComponent.t_threadLocal1.TryCreate();
            var queueCount = reader.GetInt();
            AiIntentComponent.t_threadLocal1.Clear();
            for (var i = 0; i < queueCount; i++) { var item = default(AiIntentEntry); item.Deserialize(reader); AiIntentComponent.t_threadLocal1.Add(item); }
            SetQueue(AiIntentComponent.t_threadLocal1);
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiIntentComponent.ChangeComponent>(id);
                change.QueueLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        else
        {
            // A stale list is still decoded entry by entry into its own scratch list, because
            // entries must be read to advance the reader. The result is then dropped.
            AiIntentComponent.t_threadLocal2.TryCreate();
            var queueCount = reader.GetInt();
            AiIntentComponent.t_threadLocal2.Clear();
            for (var i = 0; i < queueCount; i++) { var item = default(AiIntentEntry); item.Deserialize(reader); AiIntentComponent.t_threadLocal2.Add(item); }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask byte comes first, then only the flagged fields in bit order. With mask 2, for
        // example, the output is the count and the entries with no ushort.
        var dirtyMask = _dirtyMask;
        writer.Put(dirtyMask);
        if ((_dirtyMask & 1) != 0)
            writer.Put(_lastSeq);
        if ((_dirtyMask & 2) != 0)
        {
            var _queueCount = _queue.IsCreated ? _queue.Count : 0;
            writer.Put(_queueCount);
            if (_queueCount > 0)
            {
                foreach (var item in _queue)
                {
                    item.Serialize(writer);
                }
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // The mask written by WriteDelta decides which fields follow, so both sides must keep the
        // same bit order.
        var dirtyMask = reader.GetByte();
        if ((dirtyMask & 1) != 0)
        {
            var lastSeq = default(ushort);
            lastSeq = reader.GetUShort();
            LastSeq = lastSeq;
        }
        if ((dirtyMask & 2) != 0)
        {
            AiIntentComponent.t_threadLocal3.TryCreate();
            var queueCount = reader.GetInt();
            AiIntentComponent.t_threadLocal3.Clear();
            for (var i = 0; i < queueCount; i++) { var item = default(AiIntentEntry); item.Deserialize(reader); AiIntentComponent.t_threadLocal3.Add(item); }
            SetQueue(AiIntentComponent.t_threadLocal3);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Combines the delta mask with the per-field timestamp test. A field absent from the mask
        // is neither read nor stamped.
        var dirtyMask = reader.GetByte();
        if ((dirtyMask & 1) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiIntentComponent.ChangeComponent>(id).LastSeqLastChanged ?? 0))
            {
                var lastSeq = default(ushort);
                lastSeq = reader.GetUShort();
                LastSeq = lastSeq;
                if (ComponentWriteContext.Current.ConflictResolver is not null)
                {
                    ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiIntentComponent.ChangeComponent>(id);
                    change.LastSeqLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                reader.GetUShort();
            }
        }
        if ((dirtyMask & 2) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<AiIntentComponent.ChangeComponent>(id).QueueLastChanged ?? 0))
            {
                AiIntentComponent.t_threadLocal4.TryCreate();
                var queueCount = reader.GetInt();
                AiIntentComponent.t_threadLocal4.Clear();
                for (var i = 0; i < queueCount; i++) { var item = default(AiIntentEntry); item.Deserialize(reader); AiIntentComponent.t_threadLocal4.Add(item); }
                SetQueue(AiIntentComponent.t_threadLocal4);
                if (ComponentWriteContext.Current.ConflictResolver is not null)
                {
                    ref var change = ref ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AiIntentComponent.ChangeComponent>(id);
                    change.QueueLastChanged = ComponentWriteContext.Current.LastObservedTime;
                }
            }
            else
            {
                // A stale list is consumed into a separate scratch list to keep the reader aligned
                // for whatever follows, and is not applied.
                AiIntentComponent.t_threadLocal5.TryCreate();
                var queueCount = reader.GetInt();
                AiIntentComponent.t_threadLocal5.Clear();
                for (var i = 0; i < queueCount; i++) { var item = default(AiIntentEntry); item.Deserialize(reader); AiIntentComponent.t_threadLocal5.Add(item); }
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    /// <summary>
    /// Clears one field's bit. For example, ClearDirty(0) turns mask 3 into 2.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask = (byte)(_dirtyMask & ~(1 << field));

    /// <summary>
    /// Each decode site has its own [ThreadStatic] scratch list, so threads never share a buffer
    /// and the sites never overwrite each other.
    /// </summary>
    [ThreadStatic]
    private static NativeList<AiIntentEntry> t_threadLocal0;
    [ThreadStatic]
    private static NativeList<AiIntentEntry> t_threadLocal1;
    [ThreadStatic]
    private static NativeList<AiIntentEntry> t_threadLocal2;
    [ThreadStatic]
    private static NativeList<AiIntentEntry> t_threadLocal3;
    [ThreadStatic]
    private static NativeList<AiIntentEntry> t_threadLocal4;
    [ThreadStatic]
    private static NativeList<AiIntentEntry> t_threadLocal5;

    // ── Mapping ─────────────────────────────────────────────────────────

    internal void Assign(in AiIntentComponent value)
    {
        // Copies both fields through their setters, so only fields that differ become dirty.
        LastSeq = value.LastSeq;
        SetQueue(value._queue);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        // Releases the list's native memory. The component must not be used after this call.
        _queue.Dispose();
    }

    // ── ISavableComponent ────────────────────────────────────────────────

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "AiIntentComponent";

    /// <summary>
    /// Version written with the save under SaveName.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(BraviLor.Api.Saves.ISaveWriter writer, BraviLor.Api.Saves.ISaveWriteContext context)
    {
        // An uncreated list is saved as an empty array.
        writer.BeginObject();
        writer.Name("LastSeq"); writer.Write(_lastSeq);
        writer.Name("Queue"); { var _queueCount = _queue.IsCreated ? _queue.Count : 0; writer.BeginArray(_queueCount); if (_queueCount > 0) { foreach (var item in _queue) { item.WriteSave(writer, context); } } writer.EndArray(); }
        writer.EndObject();
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(BraviLor.Api.Saves.ISaveReader reader, BraviLor.Api.Saves.ISaveLoadContext context)
    {
        reader.BeginObject();
        // ReadSave writes the fields directly rather than through the setters, so loading sets no
        // dirty or API bits. A missing name leaves that field unchanged.
        if (reader.TryName("LastSeq")) _lastSeq = reader.ReadUShort();
        // The list is cleared and then refilled one element at a time until the array ends.
        if (reader.TryName("Queue")) { reader.BeginArray(); _queue.Clear(); while (reader.HasMoreElements()) { var value = default(AiIntentEntry); value.ReadSave(reader, context); _queue.Add(value); } reader.EndArray(); }
        reader.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Each descriptor carries the field's bit index, a getter, a setter, an API setter that
        /// takes an entity id, and a test of its API bit. The index must match the bit used by the
        /// masks.
        /// </summary>
        public static readonly Field<AiIntentComponent, ushort> LastSeq = new(0, static c => c.LastSeq, static (ref AiIntentComponent c, ushort v) => c.LastSeq = v, static (ref AiIntentComponent c, ushort v, int e) => c.LastSeq_SetFromApi(v, e), static c => (c._apiMask & 1) != 0);
        public static readonly Field<AiIntentComponent, NativeList<AiIntentEntry>> Queue = new(1, static c => c._queue, static (ref AiIntentComponent c, NativeList<AiIntentEntry> v) => c.SetQueue(v), static (ref AiIntentComponent c, NativeList<AiIntentEntry> v, int e) => c.Queue_SetFromApi(v, e), static c => (c._apiMask & 2) != 0);
    }

    /// <summary>
    /// Per-field LastObservedTime for conflict resolution.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("AiIntentComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// Compared against ComponentWriteContext.Current.LastObservedTime to decide whether an
        /// incoming value is applied.
        /// </summary>
        public uint LastSeqLastChanged;
        public uint QueueLastChanged;
    }

    private ushort _lastSeq;
    private NativeList<AiIntentEntry> _queue;

    /// <summary>
    /// Bits of fields last written through the API path. ChangedFromApi and the Fields descriptors
    /// read these bits.
    /// </summary>
    private byte _apiMask;
    /// <summary>
    /// Bits of fields changed since the last ClearDirty. WriteDelta sends this mask and IsDirty
    /// tests it.
    /// </summary>
    private byte _dirtyMask;
}
