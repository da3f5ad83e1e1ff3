/*
 * Holds a networked spell record on an entity: a magicka cost, a spell type, a flags byte and a
 * native list of magic effect entries. It also tracks which of those fields changed. A real change
 * through a setter, or any call to a list mutator, sets that field's bit in _dirtyMask; bits 0 to
 * 3 follow declaration order. The same bit is set in _apiMask when the current
 * ComponentWriteContext asks for it, or always when the write comes through a _SetFromApi path.
 * Serialize and Deserialize move the whole record, while WriteDelta and ReadDelta move only the
 * fields whose bits are set. The Tracking variants check per-entity timestamps in ChangeComponent
 * to drop stale incoming values, and every reader must consume fields in the order the writers
 * emit them.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Attributes;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer.ConflictResolution;
using System;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using INetworkedComponent = BraviLor.Api.Multiplayer.ECS.Components.INetworkedComponent;
using LiteNetLib.Utils;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.DeriveAnyOrReadonly, false)]
[NativeComponent(false, false)]
public struct SpellFormComponent : IOwnershipBased, IMappingContext<Friflo.Engine.ECS.Entity>, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable
{
    /// <summary>
    /// One bit per field: 0 MagickaCost, 1 SpellType, 2 Flags, 3 Effects. It is set on every real
    /// change and read by WriteDelta to choose fields. Only ClearDirty resets it, so bits build up
    /// across writes until then.
    /// </summary>
    private byte _dirtyMask;
    /// <summary>
    /// Uses the same bit layout as _dirtyMask but marks changes counted as coming from the API
    /// side. The Fields descriptors test it per field, and ChangedFromApi reports whether any bit
    /// is set.
    /// </summary>
    private byte _apiMask;
    private uint _magickaCost;
    private SpellType _spellType;
    private byte _flags;
    /// <summary>
    /// This list is not created in a default-constructed struct. Serialize and WriteDelta treat
    /// that state as zero entries, and SetEffects creates the list on demand with the persistent
    /// allocator.
    /// </summary>
    private NativeList<MagicEffectEntry> _effects;

    /// <summary>
    /// This is the only place the list is created with a caller-chosen allocator, starting at
    /// capacity 8; lists created later by SetEffects use AllocatorKind.Persistent instead.
    /// </summary>
    public SpellFormComponent(AllocatorKind allocatorKind)
    {
        _dirtyMask = 0;
        _apiMask = 0;
        _magickaCost = 0;
        _spellType = default;
        _flags = 0;
        _effects = new NativeList<MagicEffectEntry>(8, allocatorKind, NativeLogLevel.Off);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Type GetChangeComponent() => typeof(ChangeComponent);

    private bool IsMagickaCostDirty() => (_dirtyMask & (1 << 0)) != 0;

    private void SetMagickaCostDirty()
    {
        _dirtyMask |= (byte)(1 << 0);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 0);
        }
    }

    public uint MagickaCost
    {
        get => _magickaCost;
        // Writing the same value does nothing, so neither mask changes. A different value sets bit
        // 0, and also the API bit when the current write context has AutoMarkApiOnWrite.
        set
        {
            if (_magickaCost != value)
            {
                _magickaCost = value;
                _dirtyMask |= (byte)(1 << 0);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= (byte)(1 << 0);
                }
            }
        }
    }

    /// <summary>
    /// Reached through Fields.MagickaCost. Unlike the setter, it always sets the API bit on a
    /// change. It stamps MagickaCostLastChanged with LastObservedTime even when the value is equal;
    /// with no ConflictResolver the null-conditional skips the stamp.
    /// </summary>
    private void MagickaCost_SetFromApi(uint value, int id)
    {
        if (_magickaCost != value)
        {
            _magickaCost = value;
            _dirtyMask |= (byte)(1 << 0);
            _apiMask |= (byte)(1 << 0);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaCostLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MagickaCostNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaCostLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsSpellTypeDirty() => (_dirtyMask & (1 << 1)) != 0;

    private void SetSpellTypeDirty()
    {
        _dirtyMask |= (byte)(1 << 1);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 1);
        }
    }

    /// <summary>
    /// Follows the same change-only rule as MagickaCost, on bit 1.
    /// </summary>
    public SpellType SpellType
    {
        get => _spellType;
        set
        {
            if (_spellType != value)
            {
                _spellType = value;
                _dirtyMask |= (byte)(1 << 1);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= (byte)(1 << 1);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors MagickaCost_SetFromApi for bit 1 and SpellTypeLastChanged, including the stamp on an
    /// unchanged value.
    /// </summary>
    private void SpellType_SetFromApi(SpellType value, int id)
    {
        if (_spellType != value)
        {
            _spellType = value;
            _dirtyMask |= (byte)(1 << 1);
            _apiMask |= (byte)(1 << 1);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SpellTypeNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    private bool IsFlagsDirty() => (_dirtyMask & (1 << 2)) != 0;

    private void SetFlagsDirty()
    {
        _dirtyMask |= (byte)(1 << 2);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 2);
        }
    }

    /// <summary>
    /// Follows the same change-only rule, on bit 2; the byte is stored as given, with no masking
    /// here.
    /// </summary>
    public byte Flags
    {
        get => _flags;
        set
        {
            if (_flags != value)
            {
                _flags = value;
                _dirtyMask |= (byte)(1 << 2);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= (byte)(1 << 2);
                }
            }
        }
    }

    /// <summary>
    /// Mirrors MagickaCost_SetFromApi for bit 2 and FlagsLastChanged.
    /// </summary>
    private void Flags_SetFromApi(byte value, int id)
    {
        if (_flags != value)
        {
            _flags = value;
            _dirtyMask |= (byte)(1 << 2);
            _apiMask |= (byte)(1 << 2);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void FlagsNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Per-thread scratch list that Deserialize fills before passing it to SetEffects. Because it
    /// is [ThreadStatic], it starts uncreated on each thread, is created by TryCreate on first use
    /// there, and is cleared and reused on later calls.
    /// </summary>
    [ThreadStatic] static NativeList<MagicEffectEntry> _threadLocal0;

    private bool IsEffectsDirty() => (_dirtyMask & (1 << 3)) != 0;

    private void SetEffectsDirty()
    {
        _dirtyMask |= (byte)(1 << 3);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 3);
        }
    }

    /// <summary>
    /// Read-only view of the live list, so callers can read entries without going through the
    /// mutators that mark the list dirty.
    /// </summary>
    public NativeList<MagicEffectEntry>.ReadOnly GetEffects() => _effects.AsReadOnly();

    /// <summary>
    /// Compares first, so an equal list leaves both masks untouched. A list never created is
    /// created as persistent and always counts as a change, then filled from value through Assign.
    /// </summary>
    public void SetEffects(in NativeList<MagicEffectEntry> value)
    {
        if (!_effects.IsCreated || !_effects.Equals(value))
        {
            _effects.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
            _effects.Assign(value);
            _dirtyMask |= (byte)(1 << 3);
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= (byte)(1 << 3);
            }
        }
    }

    public int EffectsCount
    {
        get => _effects.Count;
    }

    public MagicEffectEntry GetEffects(int index) => _effects[index];

    /// <summary>
    /// Marks bit 3 only when TrySet returns true; otherwise the masks stay as they were.
    /// </summary>
    public void SetEffects(int index, in MagicEffectEntry value)
    {
        if (_effects.TrySet(index, value))
        {
            _dirtyMask |= (byte)(1 << 3);
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= (byte)(1 << 3);
            }
        }
    }

    public bool ContainsEffects(in MagicEffectEntry value) => _effects.Contains(value);

    /// <summary>
    /// Unlike the scalar setters, Add, Insert, RemoveAt and Clear mark bit 3 without comparing.
    /// Clearing an already empty list therefore still puts the whole list into the next delta.
    /// </summary>
    public void AddEffects(in MagicEffectEntry value)
    {
        _effects.Add(value);
        _dirtyMask |= (byte)(1 << 3);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 3);
        }
    }

    public void InsertEffects(int index, in MagicEffectEntry value)
    {
        _effects.Insert(index, value);
        _dirtyMask |= (byte)(1 << 3);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 3);
        }
    }

    public MagicEffectEntry RemoveAtEffects(int index)
    {
        MagicEffectEntry removed = _effects.RemoveAt(index);
        _dirtyMask |= (byte)(1 << 3);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 3);
        }
        return removed;
    }

    public void ClearEffects()
    {
        _effects.Clear();
        _dirtyMask |= (byte)(1 << 3);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= (byte)(1 << 3);
        }
    }

    /// <summary>
    /// Each read path has its own scratch list. Lists 1 and 4 feed SetEffects in the tracked reads,
    /// list 3 serves ReadDelta, and lists 2 and 5 only take in skipped entries.
    /// </summary>
    [ThreadStatic] static NativeList<MagicEffectEntry> _threadLocal1;
    [ThreadStatic] static NativeList<MagicEffectEntry> _threadLocal2;
    [ThreadStatic] static NativeList<MagicEffectEntry> _threadLocal3;
    [ThreadStatic] static NativeList<MagicEffectEntry> _threadLocal4;
    [ThreadStatic] static NativeList<MagicEffectEntry> _threadLocal5;

    /// <summary>
    /// Reached through Fields.Effects. It uses the same comparison and lazy creation as SetEffects,
    /// but always sets the API bit on a change and always stamps EffectsLastChanged.
    /// </summary>
    private void Effects_SetFromApi(NativeList<MagicEffectEntry> value, int id)
    {
        if (!_effects.IsCreated || !_effects.Equals(value))
        {
            _effects.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
            _effects.Assign(value);
            _dirtyMask |= (byte)(1 << 3);
            _apiMask |= (byte)(1 << 3);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EffectsNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field) => _apiMask &= (byte)~(1 << field);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = _dirtyMask;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 0b1111;

    /// <summary>
    /// Writes a full snapshot in fixed order: uint cost, SpellType as int, flags byte, int entry
    /// count, then each entry's own serialization. Deserialize and DeserializeTracking read in this
    /// order, so any change here must be made in both. A list that was never created is written as
    /// count 0.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_magickaCost);
        writer.Put((int)_spellType);
        writer.Put(_flags);
        int _effectsCount = _effects.IsCreated ? _effects.Count : 0;
        writer.Put(_effectsCount);
        if (_effectsCount > 0)
        {
            foreach (var item in _effects)
            {
                item.Serialize(writer);
            }
        }
    }

    /// <summary>
    /// Rejects a count larger than the number of unread bytes before any entry is read; for
    /// example, a count of 50 with 12 bytes left throws FormatException. A negative count passes
    /// this check, and the read loops then add nothing.
    /// </summary>
    private static int ReadEffectsCount(NetDataReader reader)
    {
        int count = reader.GetInt();
        if (count > reader.AvailableBytes)
        {
            throw new FormatException("Effects count exceeds the remaining data.");
        }
        return count;
    }

    /// <summary>
    /// Applies values through the setters and SetEffects rather than the fields. Only fields that
    /// differ from the current state get their dirty bit, plus the API bit when AutoMarkApiOnWrite
    /// is on. Entries are gathered in the thread's scratch list, then compared and assigned as a
    /// whole.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        uint magickaCost = default;
        magickaCost = reader.GetUInt();
        MagickaCost = magickaCost;
        SpellType spellType = default;
        spellType = (SpellType)reader.GetInt();
        SpellType = spellType;
        byte flags = default;
        flags = reader.GetByte();
        Flags = flags;
        MagicEffectEntry effect;
        // TryCreate runs once per thread; the Clear below drops whatever the previous call on this
        // thread left in the list.
        _threadLocal0.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
        int _effectsCount = ReadEffectsCount(reader);
        _threadLocal0.Clear();
        for (int i = 0; i < _effectsCount; i++)
        {
            effect = default;
            effect.Deserialize(reader);
            _threadLocal0.Add(effect);
        }
        SetEffects(_threadLocal0);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DeserializeTracking(NetDataReader reader, int id)
    {
        bool applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaCostLastChanged ?? 0);
        if (applyValue)
        {
            uint magickaCost = default;
            magickaCost = reader.GetUInt();
            MagickaCost = magickaCost;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaCostLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // Reads and discards the rejected cost so the SpellType read starts at the right byte.
            reader.GetUInt();
        }
        applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellTypeLastChanged ?? 0);
        if (applyValue)
        {
            SpellType spellType = default;
            spellType = (SpellType)reader.GetInt();
            SpellType = spellType;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetInt();
        }
        applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged ?? 0);
        if (applyValue)
        {
            byte flags = default;
            flags = reader.GetByte();
            Flags = flags;
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            reader.GetByte();
        }
        // The effects timestamp is checked before the count is read. On apply, the new list goes
        // through SetEffects, which still compares before marking bit 3.
        applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged ?? 0);
        if (applyValue)
        {
            MagicEffectEntry effect;
            _threadLocal1.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
            int _effectsCount = ReadEffectsCount(reader);
            _threadLocal1.Clear();
            for (int i = 0; i < _effectsCount; i++)
            {
                effect = default;
                effect.Deserialize(reader);
                _threadLocal1.Add(effect);
            }
            SetEffects(_threadLocal1);
            ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
        else
        {
            // The entries are rejected but must still be read, so the reader ends past this
            // component. They go into a separate scratch list that is never applied.
            MagicEffectEntry effect;
            _threadLocal2.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
            int _effectsCount = ReadEffectsCount(reader);
            _threadLocal2.Clear();
            for (int i = 0; i < _effectsCount; i++)
            {
                effect = default;
                effect.Deserialize(reader);
                _threadLocal2.Add(effect);
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        byte _localMask = _dirtyMask;
        writer.Put(_localMask);
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            writer.Put(_magickaCost);
        }
        if ((_dirtyMask & (1 << 1)) != 0)
        {
            writer.Put((int)_spellType);
        }
        if ((_dirtyMask & (1 << 2)) != 0)
        {
            writer.Put(_flags);
        }
        if ((_dirtyMask & (1 << 3)) != 0)
        {
            int _effectsCount = _effects.IsCreated ? _effects.Count : 0;
            writer.Put(_effectsCount);
            if (_effectsCount > 0)
            {
                foreach (var item in _effects)
                {
                    item.Serialize(writer);
                }
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        byte _localMask = reader.GetByte();
        if ((_localMask & (1 << 0)) != 0)
        {
            uint magickaCost = default;
            magickaCost = reader.GetUInt();
            MagickaCost = magickaCost;
        }
        if ((_localMask & (1 << 1)) != 0)
        {
            SpellType spellType = default;
            spellType = (SpellType)reader.GetInt();
            SpellType = spellType;
        }
        if ((_localMask & (1 << 2)) != 0)
        {
            byte flags = default;
            flags = reader.GetByte();
            Flags = flags;
        }
        if ((_localMask & (1 << 3)) != 0)
        {
            MagicEffectEntry effect;
            _threadLocal3.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
            int _effectsCount = ReadEffectsCount(reader);
            _threadLocal3.Clear();
            for (int i = 0; i < _effectsCount; i++)
            {
                effect = default;
                effect.Deserialize(reader);
                _threadLocal3.Add(effect);
            }
            SetEffects(_threadLocal3);
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        byte _localMask = reader.GetByte();
        if ((_localMask & (1 << 0)) != 0)
        {
            bool applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaCostLastChanged ?? 0);
            if (applyValue)
            {
                uint magickaCost = default;
                magickaCost = reader.GetUInt();
                MagickaCost = magickaCost;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MagickaCostLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetUInt();
            }
        }
        if ((_localMask & (1 << 1)) != 0)
        {
            bool applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellTypeLastChanged ?? 0);
            if (applyValue)
            {
                SpellType spellType = default;
                spellType = (SpellType)reader.GetInt();
                SpellType = spellType;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SpellTypeLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetInt();
            }
        }
        if ((_localMask & (1 << 2)) != 0)
        {
            bool applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged ?? 0);
            if (applyValue)
            {
                byte flags = default;
                flags = reader.GetByte();
                Flags = flags;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetByte();
            }
        }
        if ((_localMask & (1 << 3)) != 0)
        {
            bool applyValue = ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged ?? 0);
            if (applyValue)
            {
                MagicEffectEntry effect;
                _threadLocal4.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
                int _effectsCount = ReadEffectsCount(reader);
                _threadLocal4.Clear();
                for (int i = 0; i < _effectsCount; i++)
                {
                    effect = default;
                    effect.Deserialize(reader);
                    _threadLocal4.Add(effect);
                }
                SetEffects(_threadLocal4);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // The rejected entries are read into list 5 only to move the reader past them.
                MagicEffectEntry effect;
                _threadLocal5.TryCreate(AllocatorKind.Persistent, NativeLogLevel.Off);
                int _effectsCount = ReadEffectsCount(reader);
                _threadLocal5.Clear();
                for (int i = 0; i < _effectsCount; i++)
                {
                    effect = default;
                    effect.Deserialize(reader);
                    _threadLocal5.Add(effect);
                }
            }
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("SpellFormComponent.ChangeComponent")]
    public struct ChangeComponent : IComponent
    {
        public uint MagickaCostLastChanged;
        public uint SpellTypeLastChanged;
        public uint FlagsLastChanged;
        public uint EffectsLastChanged;
    }

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty() => _dirtyMask = 0;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearDirty(int field) => _dirtyMask &= (byte)~(1 << field);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class Fields
    {
        public static readonly Field<SpellFormComponent, uint> MagickaCost = new Field<SpellFormComponent, uint>(0, c => c.MagickaCost, (ref SpellFormComponent c, uint v) => c.MagickaCost = v, (ref SpellFormComponent c, uint v, int id) => c.MagickaCost_SetFromApi(v, id), c => (c._apiMask & (1 << 0)) != 0);
        public static readonly Field<SpellFormComponent, SpellType> SpellType = new Field<SpellFormComponent, SpellType>(1, c => c.SpellType, (ref SpellFormComponent c, SpellType v) => c.SpellType = v, (ref SpellFormComponent c, SpellType v, int id) => c.SpellType_SetFromApi(v, id), c => (c._apiMask & (1 << 1)) != 0);
        public static readonly Field<SpellFormComponent, byte> Flags = new Field<SpellFormComponent, byte>(2, c => c.Flags, (ref SpellFormComponent c, byte v) => c.Flags = v, (ref SpellFormComponent c, byte v, int id) => c.Flags_SetFromApi(v, id), c => (c._apiMask & (1 << 2)) != 0);
        /// <summary>
        /// The getter returns the live _effects list rather than a read-only view. The setter goes
        /// through SetEffects, so the comparison and dirty marking still apply.
        /// </summary>
        public static readonly Field<SpellFormComponent, NativeList<MagicEffectEntry>> Effects = new Field<SpellFormComponent, NativeList<MagicEffectEntry>>(3, c => c._effects, (ref SpellFormComponent c, NativeList<MagicEffectEntry> v) => c.SetEffects(v), (ref SpellFormComponent c, NativeList<MagicEffectEntry> v, int id) => c.Effects_SetFromApi(v, id), c => (c._apiMask & (1 << 3)) != 0);
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void Dispose()
    {
        _effects.Dispose();
    }

    /// <summary>
    /// Copies another component field by field through the setters and SetEffects, so only
    /// differing fields become dirty; the source's masks are not carried over.
    /// </summary>
    internal void Assign(in SpellFormComponent value)
    {
        MagickaCost = value.MagickaCost;
        SpellType = value.SpellType;
        Flags = value.Flags;
        SetEffects(value._effects);
    }
}
