/*
 * Keeps one list of spoken-topic entries for an entity and syncs it over the network, with bit 0
 * of a dirty mask and an API mask standing for that list. Every mutator marks the dirty bit, and
 * it marks the API bit when the current ComponentWriteContext asks for it; Topics_SetFromApi
 * always marks the API bit and stamps a per-entity change time. Full serialization writes an entry
 * count followed by each entry, and the delta form writes a mask byte first and the list only when
 * it is dirty. Readers parse into thread-static scratch lists and then apply the result through
 * SetTopics, so an unchanged list is not marked dirty. The tracking readers drop data older than
 * the stored change time, but they still consume its bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Value-type ECS component whose list storage is native, so Init has to create it and Dispose
/// releases it; copying the struct copies the list handle rather than creating a new list.
/// </summary>
[NativeComponent]
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Dirty | SerializableMode.TrackConflicts | SerializableMode.SupportsExternalApi)]
public struct SpokenTopicsComponent : BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent, BraviLor.Api.Mapping.Tags.IOwnershipBased, BraviLor.Api.ECS.Components.INativeInit, INetSerializable, System.IDisposable
{
    // ===== DELTA/BITMASK TRACKING =====
    private byte _dirtyMask;
    /// <summary>
    /// Topics is the only field, so only bit 0 of either mask is ever used. _dirtyMask decides what
    /// WriteDelta sends, and _apiMask records which fields were written through the external API
    /// path.
    /// </summary>
    private byte _apiMask; // Which fields were set from external API (ModAPI)

    /// <summary>
    /// Stays uncreated in a default struct until Init or SetTopics runs; the serializers write an
    /// uncreated list as count 0.
    /// </summary>
    private BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> _topics;

    /// <summary>
    /// Creates the list with room for 8 entries using the caller's allocator; later SetTopics calls
    /// pass the Heap allocator to TryCreate.
    /// </summary>
    public void Init(BraviLor.Native.LowLevel.AllocatorKind allocatorKind)
    {
        // topics
        _topics = new BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry>(8, allocatorKind);
    }

    // ===== ChangeComponent Detection =====

    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    // ===== FIELD TOPICS =====
    private bool IsTopicsDirty() => (_dirtyMask & (1 << 0)) != 0;

    /// <summary>
    /// Bundles the dirty-bit and conditional API-bit steps that each public mutator below also
    /// performs inline.
    /// </summary>
    private void SetTopicsDirty()
    {
        _dirtyMask |= (1 << 0);
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (1 << 0);
        }
    }

    /// <summary>
    /// Returns a read-only view, so changes have to go through the setters that keep the dirty bit
    /// up to date.
    /// </summary>
    public BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry>.ReadOnly GetTopics()
    {
        return _topics.AsReadOnly();
    }

    public void SetTopics(in BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> value)
    {
        // An uncreated list always takes this branch so it gets allocated. An equal list leaves
        // both masks alone, so after ClearDirty, setting the same contents again sends nothing in
        // WriteDelta.
        if (!_topics.IsCreated || !_topics.Equals(value))
        {
            _topics.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
            _topics.Assign(value);
            
            _dirtyMask |= (1 << 0);
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= (1 << 0);
            }
        
            
        }
    }

    // Element Methods for Topics
    
    /// <summary>Gets the number of elements in the Topics collection.</summary>
    public int TopicsCount => _topics.Count;
    
    /// <summary>
    /// Reads straight from the list by index, with no range check of its own.
    /// </summary>
    public BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry GetTopics(int index)
    {
        return _topics[index];
    }

    public void SetTopics(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
    {
        // Setting an index to an equal entry makes TrySet return false, which leaves both masks
        // untouched.
        if (_topics.TrySet(index, value))
        {
            _dirtyMask |= (1 << 0); // Mark dirty only if changed
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= (1 << 0);
            }
        
        }
    }

    /// <summary>Checks whether an element exists within the collection.</summary>
    public bool ContainsTopics(in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
    {
        // Read-only lookup; it changes neither mask.
        return _topics.Contains(value);
    }

    /// <summary>Adds an element to the collection.</summary>
    public void AddTopics(in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
    {
        // There is no TryCreate here, unlike in SetTopics, so the list is expected to exist from
        // Init or an earlier SetTopics. The dirty bit is set even though nothing is compared.
        _topics.Add(value);
        _dirtyMask |= (1 << 0);
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (1 << 0);
        }
    
    }

    /// <summary>Inserts an element at the specified index in the collection.</summary>
    public void InsertTopics(int index, in BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry value)
    {
        _topics.Insert(index, value);
        _dirtyMask |= (1 << 0);
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (1 << 0);
        }
    
    }

    /// <summary>Removes the element at the specified index from the collection.</summary>
    public BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry RemoveAtTopics(int index)
    {
        // The removed entry is returned to the caller after the masks are updated.
        var val = _topics.RemoveAt(index);
        _dirtyMask |= (1 << 0);
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (1 << 0);
        }
        return val;
    }

    /// <summary>Removes all elements from the collection.</summary>
    public void ClearTopics()
    {
        // Marks dirty even when the list was already empty, so the next delta resends an empty
        // list.
        _topics.Clear();
        _dirtyMask |= (1 << 0);
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (1 << 0);
        }
    
    }

    /// <summary>
    /// Reached through the API setter in Fields.Topics. It differs from SetTopics in two ways: the
    /// API bit is set even when the value is equal, and the entity's TopicsLastChanged is stamped
    /// with the context's LastObservedTime whenever a conflict resolver is present.
    /// </summary>
    private void Topics_SetFromApi(BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> value, int id)
    {
        if (!_topics.IsCreated || !_topics.Equals(value))
        {
            _topics.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
            _topics.Assign(value);
            _dirtyMask |= (1 << 0);
        }
        _apiMask |= (1 << 0);
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// None of the mutators above stamp TopicsLastChanged themselves. Calling this with the entity
    /// id records the context's LastObservedTime, so the tracking readers reject remote data
    /// observed earlier than that.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Should be called after ANY Topics change to track changes.
    /// </summary>
    public void TopicsNotifyChanged(int id)
    {
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
            BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== External API (ModAPI) Support =====

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the external API change flag. Call after persisting API changes to disk.
    /// </summary>
    public void ClearApiFlag()
    {
        // Drops the API bit for every field at once.
        _apiMask = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the API flag for a specific field.
    /// </summary>
    public void ClearApiFlag(int field)
    {
        // A field value of 0 clears bit 0, the Topics bit. Any other field value leaves the mask
        // unchanged, because no other bit is used.
        _apiMask = (byte)(_apiMask & ~(1 << field));
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Returns true if any field was set from external API this frame.
    /// </summary>
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Marks all currently dirty fields as API-changed. Call after deserialization.
    /// </summary>
    public void MarkChangedFromApi()
    {
        // Copies the dirty bits over the API bits. If a Deserialize left Topics dirty (mask 1),
        // the API mask becomes 1; if nothing was dirty, the API mask becomes 0.
        _apiMask = _dirtyMask;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Marks all fields as API-changed (used when creating new files).
    /// </summary>
    public void MarkAllChangedFromApi()
    {
        // 1 sets bit 0, which covers every field because Topics is the only one.
        _apiMask = 1; // All fields
    }


    // ===== Serialization =====

    public void Serialize(NetDataWriter writer)
    {
        // Wire layout: an int count, then each entry written by its own Serialize. This layout
        // matches what every reader below expects.
        var topicsCount = _topics.IsCreated ? _topics.Count : 0;
        writer.Put(topicsCount);
        if (topicsCount > 0)
        {
            foreach (var item in _topics)
            {
                item.Serialize(writer);
            }
        }
    }
    
    /// <summary>
    /// Scratch list shared by every Deserialize call on the same thread; each reading method has
    /// its own scratch list, so a call never overwrites another method's scratch list on that
    /// thread.
    /// </summary>
    [ThreadStatic] private static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> _threadLocal0;
    public void Deserialize(NetDataReader reader)
    {
        _threadLocal0.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
        var topicsCount = reader.GetInt();
        // Clearing is required because the scratch list still holds the entries from the previous
        // call on this thread.
        _threadLocal0.Clear();
        for (var i = 0; i < topicsCount; i++)
        {
            BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry item3 = default;
            item3.Deserialize(reader);
            _threadLocal0.Add(item3);
        }
        // The whole incoming list is compared against the current one in a single step, and the
        // component is marked dirty only if they differ.
        SetTopics(_threadLocal0);
    }
    
    [ThreadStatic] private static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> _threadLocal1;
    [ThreadStatic] private static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> _threadLocal2;
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Deserializes with timestamp comparison support for a Topics field.<br /> 
    /// If the incoming data's LastObservedTime is older than the current LastObservedTime, it is ignored.<br />
    /// </summary>
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // Incoming data wins when the context's LastObservedTime is greater than or equal to the
        // stored TopicsLastChanged. For example, a stored value of 120 rejects an observation at
        // 118 and accepts one at 120. With no conflict resolver, the comparison is made against 0.
        if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged ?? 0))
        {
            _threadLocal1.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
            var topicsCount = reader.GetInt();
            _threadLocal1.Clear();
            for (var i = 0; i < topicsCount; i++)
            {
                BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry item4 = default;
                item4.Deserialize(reader);
                _threadLocal1.Add(item4);
            }
            // Applies the list first and then advances the stamp, so later data older than this
            // observation gets rejected.
            SetTopics(_threadLocal1);
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            return;
        }
        
        // This data is too old, discard it.
        _threadLocal2.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
        // Stale data is still parsed entry by entry so the reader moves past this payload;
        // skipping it would misalign every value read after it.
        var topicsCountDummy = reader.GetInt();
        _threadLocal2.Clear();
        for (var i = 0; i < topicsCountDummy; i++)
        {
            BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry item5 = default;
            item5.Deserialize(reader);
            _threadLocal2.Add(item5);
        }
        
    }

    // ===== Delta Serialization =====

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Writes delta: dirty mask + delta values.
    /// </summary>
    public void WriteDelta(NetDataWriter writer)
    {
        // The mask byte always goes first. A clean component writes just byte 0; a dirty one
        // writes byte 1, the int count, and then the entries.
        var mask = _dirtyMask;
        writer.Put(mask);

        
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            var topicsCount = _topics.IsCreated ? _topics.Count : 0;
            writer.Put(topicsCount);
            if (topicsCount > 0)
            {
                foreach (var item in _topics)
                {
                    item.Serialize(writer);
                }
            }
        }
    }

    [ThreadStatic] private static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> _threadLocal3;
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Reads delta: applies only fields marked in the dirty mask.
    /// </summary>
    public void ReadDelta(NetDataReader reader)
    {
        // The byte read here is the sender's dirty mask, so the list follows only if bit 0 is set.
        var mask = reader.GetByte();
        
        if ((mask & (1 << 0)) != 0)
        {
            _threadLocal3.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
            var topicsCount = reader.GetInt();
            _threadLocal3.Clear();
            for (var i = 0; i < topicsCount; i++)
            {
                BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry item6 = default;
                item6.Deserialize(reader);
                _threadLocal3.Add(item6);
            }
            SetTopics(_threadLocal3);
        }
    
    }

    [ThreadStatic] private static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> _threadLocal4;
    [ThreadStatic] private static BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> _threadLocal5;
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Reads delta with timestamp comparison support.<br />
    /// If the incoming data's LastObservedTime is older than the current LastObservedTime, it is ignored.<br />
    /// </summary>
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        var mask = reader.GetByte();

        

        if ((mask & (1 << 0)) != 0)
        {
            // Applies the same timestamp rule as DeserializeTracking, and only to a list the
            // sender actually included.
            if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged ?? 0))
            {
                _threadLocal4.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
                var topicsCount = reader.GetInt();
                _threadLocal4.Clear();
                for (var i = 0; i < topicsCount; i++)
                {
                    BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry item7 = default;
                    item7.Deserialize(reader);
                    _threadLocal4.Add(item7);
                }
                SetTopics(_threadLocal4);
                if (BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver != null)
                    BraviLor.Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TopicsLastChanged = BraviLor.Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // This data is too old, discard it.
                _threadLocal5.TryCreate(BraviLor.Native.LowLevel.AllocatorKind.Heap);
                // Reads through the rejected payload so that later fields and components stay
                // aligned.
                var topicsCountDummy = reader.GetInt();
                _threadLocal5.Clear();
                for (var i = 0; i < topicsCountDummy; i++)
                {
                    BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry item8 = default;
                    item8.Deserialize(reader);
                    _threadLocal5.Add(item8);
                }
                
                
            }
        }
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the dirty state. Call after sending network updates.
    /// </summary>
    public void ClearDirty()
    {
        // Resets every dirty bit; after this, WriteDelta sends only the mask byte until the next
        // change.
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Returns true if any field is dirty.
    /// </summary>
    public bool IsDirty => _dirtyMask != 0;
    
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Clears the dirty state for a specific field.
    /// </summary>
    public void ClearDirty(int field)
    {
        // Field 0 clears the Topics bit; other field values have no effect here.
        _dirtyMask &= (byte)~(1 << field);
    }

    internal void Assign(in SpokenTopicsComponent value)
    {
        // Goes through SetTopics, so the equality check and dirty marking still apply. The
        // source's masks are not copied.
        SetTopics(value._topics);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        // Releases only this component's list; the thread-static scratch lists are not touched
        // here.
        _topics.Dispose();
    }
    
    
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    /// <summary>
    /// Provides Field descriptors for reflection-free property and syncvar access.
    /// </summary>
    public static class Fields
    {
        /// <summary>
        /// Index 0 matches the mask bit. The getter returns the raw list, the plain setter goes
        /// through SetTopics, the id-taking setter goes through Topics_SetFromApi, and the last
        /// delegate reports whether the API bit is set.
        /// </summary>
        public static readonly BraviLor.Api.Mapping.Data.Field<SpokenTopicsComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry>> Topics = new BraviLor.Api.Mapping.Data.Field<SpokenTopicsComponent, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry>>(
            0,
            c => c._topics,
            (ref SpokenTopicsComponent c, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> v) => c.SetTopics(v),
            (ref SpokenTopicsComponent c, BraviLor.Native.Container.NativeList<BraviLor.Relay.Common.Oblivion.ECS.Values.SpokenTopicEntry> v, int id) => c.Topics_SetFromApi(v, id),
            c => (c._apiMask & (1 << 0)) != 0
        );
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [ComponentKey("SpokenTopicsComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// Change time for the list, kept per entity id in a separate ECS component fetched from
        /// the conflict resolver; the tracking readers compare incoming observation times against
        /// it.
        /// </summary>
        public uint TopicsLastChanged;
    }
}
