/*
 * Holds one leveled-list template as an ECS component and records changes per field in two masks,
 * one bit per field in declaration order. Those bits drive full snapshots, deltas and save files.
 * The scalar setters and SetEntries flag a field only when its value differs. The _SetFromApi
 * paths also stamp a per-field time into the companion ChangeComponent. The tracking readers
 * compare that stamp with the current observed time and apply an incoming field only when it is
 * not older, but they always read its bytes so the stream stays aligned.
 */
using System.ComponentModel;
using System.IO;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.LowLevel;

#nullable enable

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Field indices 0 to 5 are shared by the dirty mask, the API mask, the Fields table and the
/// ChangeComponent stamps. A new field needs the next bit and must be added to every serializer in
/// the same position, or readers and writers fall out of step.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.EntityFull | SerializableMode.Track, ExposeWrapper = false)]
[DeriveSavableComponent]
public struct LeveledListTemplateComponent : IReadyComponent, IMappingContext<Friflo.Engine.ECS.Entity>, IServerAuthoritative, INativeInit, INetworkedComponent, INetSerializable, IDisposable, ISavableComponent
{
    /// <summary>
    /// Bit i is set when field i changed since the last ClearDirty, and WriteDelta sends exactly
    /// these fields. Example: changing ChanceNone (bit 1) and Entries (bit 5) gives 2 + 32 = 34.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Bit i marks field i as changed through the API path. The _SetFromApi methods always set it
    /// on change; ordinary setters set it only while AutoMarkApiOnWrite is on. ChangedFromApi and
    /// the Fields predicates read it.
    /// </summary>
    private byte _apiMask;
    
    private FormId _id;
    
    /// <summary>
    /// Stored and sent as a raw byte with no range check, so every value from 0 to 255 round-trips
    /// unchanged.
    /// </summary>
    private byte _chanceNone;
    
    /// <summary>
    /// Both flags are stored as bytes so each serializes as one byte. The properties read any
    /// nonzero byte as true and write back only 0 or 1.
    /// </summary>
    [BoolNativeAccessMethods()]
    private byte _calcAllLevels;
    
    [BoolNativeAccessMethods()]
    private byte _calcEachCount;
    
    private FormId _creatureTemplate;
    
    /// <summary>
    /// Native storage that must be created, by Init or SetEntries, before element access and
    /// released by Dispose. The serializers treat an uncreated list as empty.
    /// </summary>
    private NativeList<LeveledListItem> _entries;

    /// <summary>
    /// Per-thread scratch lists, one per decoding call site, created on first use and reused across
    /// calls. Each is cleared at the start of its use and, where the data is accepted, handed to
    /// SetEntries.
    /// </summary>
    [ThreadStatic]
    private static NativeList<LeveledListItem> _threadLocal0;
    [ThreadStatic]
    private static NativeList<LeveledListItem> _threadLocal1;
    [ThreadStatic]
    private static NativeList<LeveledListItem> _threadLocal2;
    [ThreadStatic]
    private static NativeList<LeveledListItem> _threadLocal3;
    [ThreadStatic]
    private static NativeList<LeveledListItem> _threadLocal4;
    [ThreadStatic]
    private static NativeList<LeveledListItem> _threadLocal5;

    /// <summary>
    /// Creates the entry list with room for 8 items using the given allocator; a fresh component
    /// needs this before Add or indexed access.
    /// </summary>
    public void Init(AllocatorKind allocatorKind)
    {
        _entries = new NativeList<LeveledListItem>(8, allocatorKind, logLevel: NativeLogLevel.Off);
    }
    
    /// <summary>
    /// Tells the conflict-resolution layer which companion component type holds this component's
    /// per-field change stamps.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);
    
    // #region FormId Id
    
    private bool IsIdDirty() => (_dirtyMask & (1 << 0)) != 0;
    /// <summary>
    /// The Set…Dirty helpers set a field's dirty bit without comparing values and copy it into the
    /// API mask only while AutoMarkApiOnWrite is on; the Is…Dirty helpers test the same bit.
    /// </summary>
    private void SetIdDirty()
    {
        _dirtyMask |= (1 << 0);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0);
    }
    
    /// <summary>
    /// The setter compares with Equals first, so assigning the current value leaves both masks
    /// untouched and the field is not resent.
    /// </summary>
    public FormId Id
    {
        get => 
            _id;
        set
        {
            if (!_id.Equals(value))
            {
                _id = value;
                _dirtyMask |= (1 << 0);
                
                if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 0);
            }
        }
    }
    
    /// <summary>
    /// Applies a value arriving through the Fields API path. On a change it sets both the dirty bit
    /// and the API bit regardless of AutoMarkApiOnWrite.
    /// </summary>
    private void Id_SetFromApi(FormId value, int id)
    {
        
        if (!_id.Equals(value))
        {
            _id = value;
            _dirtyMask |= (1 << 0);
            _apiMask |= (1 << 0);
        }
        
        // The stamp is written even when the value was equal, so tracking reads observed before
        // this time are rejected afterwards; with no conflict resolver nothing is stamped.
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Records only the change time, leaving the value and masks as they are; without a conflict
    /// resolver the call does nothing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IdNotifyChanged(int id)
    {
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }
    // #endregion

    // #region byte ChanceNone
    
    private bool IsChanceNoneDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetChanceNoneDirty()
    {
        _dirtyMask |= (1 << 1);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 1);
    }
    
    /// <summary>
    /// Bit 1; same compare-then-mark pattern as Id, using plain byte equality.
    /// </summary>
    public byte ChanceNone
    {
        get => 
            _chanceNone;
        set
        {
            if (_chanceNone != value)
            {
                _chanceNone = value;
                _dirtyMask |= (1 << 1);
                
                if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 1);
            }
        }
    }
    
    private void ChanceNone_SetFromApi(byte value, int id)
    {
        
        if (_chanceNone != value)
        {
            _chanceNone = value;
            _dirtyMask |= (1 << 1);
            _apiMask |= (1 << 1);
        }
        
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChanceNoneLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ChanceNoneNotifyChanged(int id)
    {
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChanceNoneLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }
    // #endregion

    // #region bool CalcAllLevels
    
    private bool IsCalcAllLevelsDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetCalcAllLevelsDirty()
    {
        _dirtyMask |= (1 << 2);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 2);
    }
    
    public bool CalcAllLevels
    {
        get => 
            _calcAllLevels != 0;
        set
        {
            // Compares the stored byte as a bool. If ReadSave left a 2 here, assigning true counts
            // as no change and the 2 stays.
            if ((_calcAllLevels != 0) != value)
            {
                // Normalizes to 0 or 1 so the byte later written by Serialize and WriteDelta is
                // canonical.
                _calcAllLevels = (byte)(value ? 1 : 0);
                _dirtyMask |= (1 << 2);
                
                if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 2);
            }
        }
    }
    
    private void CalcAllLevels_SetFromApi(bool value, int id)
    {
        
        if ((_calcAllLevels != 0) != value)
        {
            _calcAllLevels = (byte)(value ? 1 : 0);
            _dirtyMask |= (1 << 2);
            _apiMask |= (1 << 2);
        }
        
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcAllLevelsLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CalcAllLevelsNotifyChanged(int id)
    {
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcAllLevelsLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }
    // #endregion

    // #region bool CalcEachCount
    
    private bool IsCalcEachCountDirty() => (_dirtyMask & (1 << 3)) != 0;
    private void SetCalcEachCountDirty()
    {
        _dirtyMask |= (1 << 3);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 3);
    }
    
    /// <summary>
    /// Bit 3; same byte-backed bool behavior as CalcAllLevels.
    /// </summary>
    public bool CalcEachCount
    {
        get => 
            _calcEachCount != 0;
        set
        {
            if ((_calcEachCount != 0) != value)
            {
                _calcEachCount = (byte)(value ? 1 : 0);
                _dirtyMask |= (1 << 3);
                
                if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 3);
            }
        }
    }
    
    private void CalcEachCount_SetFromApi(bool value, int id)
    {
        
        if ((_calcEachCount != 0) != value)
        {
            _calcEachCount = (byte)(value ? 1 : 0);
            _dirtyMask |= (1 << 3);
            _apiMask |= (1 << 3);
        }
        
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcEachCountLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CalcEachCountNotifyChanged(int id)
    {
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcEachCountLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }
    // #endregion

    // #region FormId CreatureTemplate
    
    private bool IsCreatureTemplateDirty() => (_dirtyMask & (1 << 4)) != 0;
    private void SetCreatureTemplateDirty()
    {
        _dirtyMask |= (1 << 4);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 4);
    }
    
    /// <summary>
    /// Bit 4; compared with Equals like Id.
    /// </summary>
    public FormId CreatureTemplate
    {
        get => 
            _creatureTemplate;
        set
        {
            if (!_creatureTemplate.Equals(value))
            {
                _creatureTemplate = value;
                _dirtyMask |= (1 << 4);
                
                if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 4);
            }
        }
    }
    
    private void CreatureTemplate_SetFromApi(FormId value, int id)
    {
        
        if (!_creatureTemplate.Equals(value))
        {
            _creatureTemplate = value;
            _dirtyMask |= (1 << 4);
            _apiMask |= (1 << 4);
        }
        
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CreatureTemplateLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CreatureTemplateNotifyChanged(int id)
    {
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CreatureTemplateLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }
    // #endregion

    // #region NativeList<LeveledListItem> Entries
    
    private bool IsEntriesDirty() => (_dirtyMask & (1 << 5)) != 0;
    private void SetEntriesDirty()
    {
        _dirtyMask |= (1 << 5);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 5);
    }
    
    /// <summary>
    /// Exposes the stored list without write access, so every edit has to go through the methods
    /// below that set bit 5.
    /// </summary>
    public NativeList<LeveledListItem>.ReadOnly GetEntries()
    {
        return _entries.AsReadOnly();
    }
    
    /// <summary>
    /// Replaces the whole list and marks bit 5 only when the list was not yet created or Equals
    /// reports a difference, so re-sending an identical list produces no delta.
    /// </summary>
    public void SetEntries(scoped in NativeList<LeveledListItem> value)
    {
        // An uncreated list always counts as changed, so the first SetEntries marks bit 5 even
        // when value is empty.
        var changed = !_entries.IsCreated || !_entries.Equals(in value);
        if (changed)
        {
            // TryCreate lets this path work on a component that never went through Init; the list
            // is created with the persistent allocator before Assign fills it.
            _entries.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
            _entries.Assign(value);
            _dirtyMask |= (1 << 5);
            
            if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 5);
        }
    }

    /// <summary>
    /// Reads Count directly, unlike the serializers, which check IsCreated first.
    /// </summary>
    public int EntriesCount => _entries.Count;

    public LeveledListItem GetEntries(int index)
    {
        return _entries[index];
    }

    /// <summary>
    /// Marks bit 5 only when TrySet returns true; a false result leaves both masks unchanged.
    /// </summary>
    public void SetEntries(int index, scoped in LeveledListItem value)
    {
        if (_entries.TrySet(index, in value))
        {
            _dirtyMask |= (1 << 5);
            
            if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 5);
        }
    }

    public bool ContainsEntries(scoped in LeveledListItem value)
    {
        return _entries.Contains(in value);
    }

    /// <summary>
    /// Add, Insert, RemoveAt and Clear mark bit 5 on every call without comparing, so even clearing
    /// an already empty list produces a delta.
    /// </summary>
    public void AddEntries(scoped in LeveledListItem value)
    {
        _entries.Add(in value);
        _dirtyMask |= (1 << 5);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 5);
    }

    public void InsertEntries(int index, scoped in LeveledListItem value)
    {
        _entries.Insert(index, in value);
        _dirtyMask |= (1 << 5);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 5);
    }

    public LeveledListItem RemoveAtEntries(int index)
    {
        var item = _entries.RemoveAt(index);
        _dirtyMask |= (1 << 5);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 5);
        return item;
    }

    public void ClearEntries()
    {
        _entries.Clear();
        _dirtyMask |= (1 << 5);
        
        if (Api.Multiplayer.ComponentWriteContext.Current.AutoMarkApiOnWrite) _apiMask |= (1 << 5);
    }
    
    /// <summary>
    /// List form of Id_SetFromApi. It uses the same create-if-needed check and comparison as
    /// SetEntries, sets the API bit on change, and stamps EntriesLastChanged even when nothing
    /// changed.
    /// </summary>
    private void Entries_SetFromApi(NativeList<LeveledListItem> value, int id)
    {
        
        var changed = !_entries.IsCreated || !_entries.Equals(in value);
        if (changed)
        {
            _entries.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
            _entries.Assign(value);
            _dirtyMask |= (1 << 5);
            _apiMask |= (1 << 5);
        }
        
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EntriesLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EntriesNotifyChanged(int id)
    {
        Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EntriesLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
    }
    // #endregion

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag()
    {
        // Drops every API bit; dirty bits stay, so the next delta still carries those fields.
        _apiMask = 0;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field)
    {
        // field is a bit index from 0 to 5 as used by Fields. For example, field 5 ANDs the mask
        // with ~32 and clears only the Entries bit.
        _apiMask &= (byte)~(1 << field);
    }

    /// <summary>
    /// True while any field still carries an API bit.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    /// <summary>
    /// Copies the dirty set over the API mask, so API bits for fields that are no longer dirty are
    /// cleared.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    /// <summary>
    /// Sets all six field bits, 0x3F, regardless of what is dirty.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = (1 << 0) | (1 << 1) | (1 << 2) | (1 << 3) | (1 << 4) | (1 << 5);
    
    /// <summary>
    /// Full snapshot layout: Id, ChanceNone byte, CalcAllLevels byte, CalcEachCount byte,
    /// CreatureTemplate, then an int count and that many items. Deserialize and DeserializeTracking
    /// read exactly this order. No mask is written.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        _id.Serialize(writer);
        writer.Put(_chanceNone);
        writer.Put(_calcAllLevels);
        writer.Put(_calcEachCount);
        _creatureTemplate.Serialize(writer);
        // Entries
        var entriesCount = _entries.IsCreated ? _entries.Count : 0;
        // An uncreated list is sent as count 0, which the readers turn into an empty, created list
        // through SetEntries.
        writer.Put(entriesCount);
        if (entriesCount > 0) 
        {
            foreach (var item in _entries)
            {
                item.Serialize(writer);
            }
        }
    }

    /// <summary>
    /// Rejects a count larger than the bytes left in the reader before any item is read, so a
    /// malformed count fails with InvalidDataException. The check assumes each item takes at least
    /// one byte. A negative count passes, and the loops then read no items.
    /// </summary>
    private static int ReadEntriesCount(NetDataReader reader)
    {
        var count = reader.GetInt();
        if (count > reader.AvailableBytes)
            throw new InvalidDataException("Entry count exceeds the remaining packet data.");
        return count;
    }

    /// <summary>
    /// Applies a full snapshot through the public setters. Only fields whose values differ get
    /// dirty bits, plus API bits while AutoMarkApiOnWrite is on, and no change stamps are written.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        var _idValue = new FormId();
        _idValue.Deserialize(reader);
        Id = _idValue;
        var _chanceNoneValue = default(byte);
        _chanceNoneValue = reader.GetByte();
        ChanceNone = _chanceNoneValue;
        var _calcAllLevelsValue = default(byte);
        _calcAllLevelsValue = reader.GetByte();
        // Any nonzero byte on the wire becomes true.
        CalcAllLevels = _calcAllLevelsValue != 0;
        var _calcEachCountValue = default(byte);
        _calcEachCountValue = reader.GetByte();
        CalcEachCount = _calcEachCountValue != 0;
        var _creatureTemplateValue = new FormId();
        _creatureTemplateValue.Deserialize(reader);
        CreatureTemplate = _creatureTemplateValue;
        // Entries
        _threadLocal0.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
        var _entriesCount = ReadEntriesCount(reader);
        _threadLocal0.Clear();
        for(int i = 0; i < _entriesCount; i++) 
        {
            var _entriesValue = new LeveledListItem();
            _entriesValue.Deserialize(reader);
            _threadLocal0.Add(_entriesValue);
        }
        // SetEntries compares the decoded list with _entries and assigns it only on a difference;
        // the scratch list is reused by the next call on this thread.
        SetEntries(_threadLocal0);
    }

    /// <summary>
    /// Snapshot reader for tracked components, with the same byte layout as Serialize. Each field
    /// is applied only when LastObservedTime is at least that field's last-change stamp, and the
    /// stamp is then raised to LastObservedTime. Rejected fields are still read so the next field
    /// starts at the right offset.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        // With no conflict resolver the stamp falls back to 0, and a tie applies the incoming
        // value. Example: stamp 120 with observed time 118 skips this Id; observed time 120
        // applies it.
        if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged ?? 0))
        {
            var _idValue = new FormId();
            _idValue.Deserialize(reader);
            Id = _idValue;
            Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // Read and discarded only to keep the reader aligned for the following fields.
            var _idValue = new FormId();
            _idValue.Deserialize(reader);
        }
        if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChanceNoneLastChanged ?? 0))
        {
            var _chanceNoneValue = default(byte);
            _chanceNoneValue = reader.GetByte();
            ChanceNone = _chanceNoneValue;
            Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChanceNoneLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var _chanceNoneValue = default(byte);
            _chanceNoneValue = reader.GetByte();
        }
        if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcAllLevelsLastChanged ?? 0))
        {
            var _calcAllLevelsValue = default(byte);
            _calcAllLevelsValue = reader.GetByte();
            CalcAllLevels = _calcAllLevelsValue != 0;
            Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcAllLevelsLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var _calcAllLevelsValue = default(byte);
            _calcAllLevelsValue = reader.GetByte();
        }
        if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcEachCountLastChanged ?? 0))
        {
            var _calcEachCountValue = default(byte);
            _calcEachCountValue = reader.GetByte();
            CalcEachCount = _calcEachCountValue != 0;
            Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcEachCountLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var _calcEachCountValue = default(byte);
            _calcEachCountValue = reader.GetByte();
        }
        if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CreatureTemplateLastChanged ?? 0))
        {
            var _creatureTemplateValue = new FormId();
            _creatureTemplateValue.Deserialize(reader);
            CreatureTemplate = _creatureTemplateValue;
            Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CreatureTemplateLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            var _creatureTemplateValue = new FormId();
            _creatureTemplateValue.Deserialize(reader);
        }
        // Entries
        if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EntriesLastChanged ?? 0))
        {
            // Accepted entries are collected in their own scratch list and passed through
            // SetEntries, as in the untracked path.
            _threadLocal1.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
            var _entriesCount = ReadEntriesCount(reader);
            _threadLocal1.Clear();
            for(int i = 0; i < _entriesCount; i++) 
            {
                var _entriesValue = new LeveledListItem();
                _entriesValue.Deserialize(reader);
                _threadLocal1.Add(_entriesValue);
            }
            SetEntries(_threadLocal1);
            Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EntriesLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // Rejected entries are decoded into a separate scratch list and then dropped. This
            // consumes their bytes and still applies the count check.
            _threadLocal2.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
            var _entriesCount = ReadEntriesCount(reader);
            _threadLocal2.Clear();
            for(int i = 0; i < _entriesCount; i++) 
            {
                var _entriesValue = new LeveledListItem();
                _entriesValue.Deserialize(reader);
                _threadLocal2.Add(_entriesValue);
            }
        }
    }

    /// <summary>
    /// Writes the dirty mask byte, then only the flagged fields in bit order, using the same
    /// encodings as Serialize. Dirty bits are not cleared here; until ClearDirty runs, the same
    /// fields go out again.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer) 
    {
        var mask = _dirtyMask;
        writer.Put(mask);
        
        if ((_dirtyMask & (1 << 0)) != 0) 
        {
            _id.Serialize(writer);
        }
        if ((_dirtyMask & (1 << 1)) != 0) 
        {
            writer.Put(_chanceNone);
        }
        if ((_dirtyMask & (1 << 2)) != 0) 
        {
            writer.Put(_calcAllLevels);
        }
        if ((_dirtyMask & (1 << 3)) != 0) 
        {
            writer.Put(_calcEachCount);
        }
        if ((_dirtyMask & (1 << 4)) != 0) 
        {
            _creatureTemplate.Serialize(writer);
        }
        // Entries are always sent whole, count plus every item, never as an element-level patch.
        // Example: mask 34 carries one ChanceNone byte and then the full list.
        if ((_dirtyMask & (1 << 5)) != 0) 
        {
            // Entries
            var entriesCount = _entries.IsCreated ? _entries.Count : 0;
            writer.Put(entriesCount);
            if (entriesCount > 0) 
            {
                foreach (var item in _entries)
                {
                    item.Serialize(writer);
                }
            }
        }
    }

    /// <summary>
    /// Mirror of WriteDelta. The first byte says which fields follow, and each one is applied
    /// through its setter, so the receiver gets its own dirty bits only for values that really
    /// differ.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader) 
    {
        var mask = reader.GetByte();
        
        if ((mask & (1 << 0)) != 0) 
        {
            var _idValue = new FormId();
            _idValue.Deserialize(reader);
            Id = _idValue;
        }
        
        if ((mask & (1 << 1)) != 0) 
        {
            var _chanceNoneValue = default(byte);
            _chanceNoneValue = reader.GetByte();
            ChanceNone = _chanceNoneValue;
        }
        
        if ((mask & (1 << 2)) != 0) 
        {
            var _calcAllLevelsValue = default(byte);
            _calcAllLevelsValue = reader.GetByte();
            CalcAllLevels = _calcAllLevelsValue != 0;
        }
        
        if ((mask & (1 << 3)) != 0) 
        {
            var _calcEachCountValue = default(byte);
            _calcEachCountValue = reader.GetByte();
            CalcEachCount = _calcEachCountValue != 0;
        }
        
        if ((mask & (1 << 4)) != 0) 
        {
            var _creatureTemplateValue = new FormId();
            _creatureTemplateValue.Deserialize(reader);
            CreatureTemplate = _creatureTemplateValue;
        }
        
        // Uses its own scratch list, separate from the snapshot readers.
        if ((mask & (1 << 5)) != 0) 
        {
            // Entries
            _threadLocal3.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
            var _entriesCount = ReadEntriesCount(reader);
            _threadLocal3.Clear();
            for(int i = 0; i < _entriesCount; i++) 
            {
                var _entriesValue = new LeveledListItem();
                _entriesValue.Deserialize(reader);
                _threadLocal3.Add(_entriesValue);
            }
            SetEntries(_threadLocal3);
        }
    }

    /// <summary>
    /// Delta reader with the per-field stamp check of DeserializeTracking. Fields absent from the
    /// mask are neither read nor stamped.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id) 
    {
        var mask = reader.GetByte();
        
        if ((mask & (1 << 0)) != 0) 
        {
            // Same acceptance rule as in DeserializeTracking: apply on observed time greater than
            // or equal to the stamp, otherwise read and discard.
            if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged ?? 0))
            {
                var _idValue = new FormId();
                _idValue.Deserialize(reader);
                Id = _idValue;
                Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IdLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var _idValue = new FormId();
                _idValue.Deserialize(reader);
            }
        }
        
        if ((mask & (1 << 1)) != 0) 
        {
            if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChanceNoneLastChanged ?? 0))
            {
                var _chanceNoneValue = default(byte);
                _chanceNoneValue = reader.GetByte();
                ChanceNone = _chanceNoneValue;
                Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ChanceNoneLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var _chanceNoneValue = default(byte);
                _chanceNoneValue = reader.GetByte();
            }
        }
        
        if ((mask & (1 << 2)) != 0) 
        {
            if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcAllLevelsLastChanged ?? 0))
            {
                var _calcAllLevelsValue = default(byte);
                _calcAllLevelsValue = reader.GetByte();
                CalcAllLevels = _calcAllLevelsValue != 0;
                Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcAllLevelsLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var _calcAllLevelsValue = default(byte);
                _calcAllLevelsValue = reader.GetByte();
            }
        }
        
        if ((mask & (1 << 3)) != 0) 
        {
            if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcEachCountLastChanged ?? 0))
            {
                var _calcEachCountValue = default(byte);
                _calcEachCountValue = reader.GetByte();
                CalcEachCount = _calcEachCountValue != 0;
                Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CalcEachCountLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var _calcEachCountValue = default(byte);
                _calcEachCountValue = reader.GetByte();
            }
        }
        
        if ((mask & (1 << 4)) != 0) 
        {
            if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CreatureTemplateLastChanged ?? 0))
            {
                var _creatureTemplateValue = new FormId();
                _creatureTemplateValue.Deserialize(reader);
                CreatureTemplate = _creatureTemplateValue;
                Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CreatureTemplateLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                var _creatureTemplateValue = new FormId();
                _creatureTemplateValue.Deserialize(reader);
            }
        }
        
        if ((mask & (1 << 5)) != 0) 
        {
            // Entries
            if (Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime >= (Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EntriesLastChanged ?? 0))
            {
                _threadLocal4.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
                var _entriesCount = ReadEntriesCount(reader);
                _threadLocal4.Clear();
                for(int i = 0; i < _entriesCount; i++) 
                {
                    var _entriesValue = new LeveledListItem();
                    _entriesValue.Deserialize(reader);
                    _threadLocal4.Add(_entriesValue);
                }
                SetEntries(_threadLocal4);
                Api.Multiplayer.ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EntriesLastChanged = Api.Multiplayer.ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Consumed and discarded like the rejected branch in DeserializeTracking.
                _threadLocal5.TryCreate(AllocatorKind.Persistent, logLevel: NativeLogLevel.Off);
                var _entriesCount = ReadEntriesCount(reader);
                _threadLocal5.Clear();
                for(int i = 0; i < _entriesCount; i++) 
                {
                    var _entriesValue = new LeveledListItem();
                    _entriesValue.Deserialize(reader);
                    _threadLocal5.Add(_entriesValue);
                }
            }
        }
    }

    /// <summary>
    /// Resets all dirty bits, normally after a delta has been written; API bits are kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        _dirtyMask = 0;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;
    
    /// <summary>
    /// Clears a single bit index from 0 to 5, for example 4 for CreatureTemplate.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        _dirtyMask &= (byte)~(1 << field);
    }
    
    /// <summary>
    /// Copies another instance field by field through the setters, so only differing fields become
    /// dirty. Entries goes through SetEntries, which creates this instance's list if needed.
    /// </summary>
    internal void Assign(scoped in LeveledListTemplateComponent value)
    {
        Id = value.Id;
        ChanceNone = value.ChanceNone;
        CalcAllLevels = value.CalcAllLevels;
        CalcEachCount = value.CalcEachCount;
        CreatureTemplate = value.CreatureTemplate;
        SetEntries(value._entries);
    }
    
    /// <summary>
    /// Save identity. ReadSave finds each field by the names WriteSave uses below.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly string SaveName => "LeveledListTemplateComponent";
    
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly ushort SaveVersion => 1;

    /// <summary>
    /// Writes one named object. The two flags are written as their raw stored bytes, and Entries as
    /// an array whose count comes first, 0 when the list was never created.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Id");
        _id.WriteSave(writer, context);
        writer.Name("ChanceNone");
        writer.Write(_chanceNone);
        writer.Name("CalcAllLevels");
        writer.Write(_calcAllLevels);
        writer.Name("CalcEachCount");
        writer.Write(_calcEachCount);
        writer.Name("CreatureTemplate");
        _creatureTemplate.WriteSave(writer, context);
        // Entries
        writer.Name("Entries");
        var entriesCount = _entries.IsCreated ? _entries.Count : 0;
        writer.BeginArray(entriesCount);
        if (entriesCount > 0)
        {
            foreach (var item in _entries)
            {
                item.WriteSave(writer, context);
            }
        }
        writer.EndArray();
        writer.EndObject();
    }

    /// <summary>
    /// Loads named fields straight into the backing fields, bypassing the setters, so no dirty
    /// bits, API bits or stamps are set. A missing name leaves that field at its current value, and
    /// flag bytes are kept exactly as stored.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("Id"))
        {
            _id.ReadSave(reader, context);
        }
        if (reader.TryName("ChanceNone"))
        {
            _chanceNone = reader.ReadByte();
        }
        if (reader.TryName("CalcAllLevels"))
        {
            _calcAllLevels = reader.ReadByte();
        }
        if (reader.TryName("CalcEachCount"))
        {
            _calcEachCount = reader.ReadByte();
        }
        if (reader.TryName("CreatureTemplate"))
        {
            _creatureTemplate.ReadSave(reader, context);
        }
        // Entries
        if (reader.TryName("Entries"))
        {
            reader.BeginArray();
            // Existing entries are cleared before the saved ones are appended. Unlike SetEntries,
            // this path has no TryCreate, so the list is expected to exist already.
            _entries.Clear();
            while (reader.HasMoreElements())
            {
                var _entriesValue = new LeveledListItem();
                _entriesValue.ReadSave(reader, context);
                _entries.Add(_entriesValue);
            }
            reader.EndArray();
        }
        reader.EndObject();
    }

    /// <summary>
    /// Releases only the entry list; the thread-static scratch lists are left as they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose() 
    {
        _entries.Dispose();
    }

    /// <summary>
    /// Per-field descriptors indexed 0 to 5 to match the mask bits. Each holds a getter, a plain
    /// setter, an API setter that also stamps the change time, and a predicate that tests the
    /// field's API bit.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields 
    {
        public static readonly Field<LeveledListTemplateComponent, FormId> Id = new(0, c => c.Id, (ref LeveledListTemplateComponent c, FormId v) => c.Id = v, (ref LeveledListTemplateComponent c, FormId v, int id) => c.Id_SetFromApi(v, id), static c => (c._apiMask & (1 << 0)) != 0);
        public static readonly Field<LeveledListTemplateComponent, byte> ChanceNone = new(1, c => c.ChanceNone, (ref LeveledListTemplateComponent c, byte v) => c.ChanceNone = v, (ref LeveledListTemplateComponent c, byte v, int id) => c.ChanceNone_SetFromApi(v, id), static c => (c._apiMask & (1 << 1)) != 0);
        public static readonly Field<LeveledListTemplateComponent, bool> CalcAllLevels = new(2, c => c.CalcAllLevels, (ref LeveledListTemplateComponent c, bool v) => c.CalcAllLevels = v, (ref LeveledListTemplateComponent c, bool v, int id) => c.CalcAllLevels_SetFromApi(v, id), static c => (c._apiMask & (1 << 2)) != 0);
        public static readonly Field<LeveledListTemplateComponent, bool> CalcEachCount = new(3, c => c.CalcEachCount, (ref LeveledListTemplateComponent c, bool v) => c.CalcEachCount = v, (ref LeveledListTemplateComponent c, bool v, int id) => c.CalcEachCount_SetFromApi(v, id), static c => (c._apiMask & (1 << 3)) != 0);
        public static readonly Field<LeveledListTemplateComponent, FormId> CreatureTemplate = new(4, c => c.CreatureTemplate, (ref LeveledListTemplateComponent c, FormId v) => c.CreatureTemplate = v, (ref LeveledListTemplateComponent c, FormId v, int id) => c.CreatureTemplate_SetFromApi(v, id), static c => (c._apiMask & (1 << 4)) != 0);
        /// <summary>
        /// The Entries getter returns the backing list field rather than the read-only view. Both
        /// setters go through the compare-and-assign list path, so they mark bit 5 only on a
        /// difference.
        /// </summary>
        public static readonly Field<LeveledListTemplateComponent, NativeList<LeveledListItem>> Entries = new(5, c => c._entries, (ref LeveledListTemplateComponent c, NativeList<LeveledListItem> v) => c.SetEntries(v), (ref LeveledListTemplateComponent c, NativeList<LeveledListItem> v, int id) => c.Entries_SetFromApi(v, id), static c => (c._apiMask & (1 << 5)) != 0);
    }

    /// <summary>
    /// Separate ECS component, registered under a string key, that holds per field the
    /// LastObservedTime of the last accepted change. The tracking readers compare against these
    /// values and the _SetFromApi methods update them.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("LeveledListTemplateComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// Stamps are uint, so with no conflict resolver the fallback threshold of 0 is never above
        /// a stored stamp.
        /// </summary>
        public uint IdLastChanged;
        public uint ChanceNoneLastChanged;
        public uint CalcAllLevelsLastChanged;
        public uint CalcEachCountLastChanged;
        public uint CreatureTemplateLastChanged;
        public uint EntriesLastChanged;
    }
}
