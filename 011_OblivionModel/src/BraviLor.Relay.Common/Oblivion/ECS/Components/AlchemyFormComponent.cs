/*
 * Holds one alchemy form's shared template data (value, weight, flags, three fixed-size strings
 * and a list of magic-effect entries) as an ECS component that tracks its own changes and syncs
 * them over the network. Each of the seven fields owns one bit, 0 to 6 in declaration order, in
 * two masks: _dirtyMask records every real change for delta sync, and _apiMask records changes
 * counted as coming from the API. Setters and list mutators set those bits. Serialize and
 * Deserialize move the whole state, while WriteDelta and ReadDelta move only the fields whose bits
 * are set. The Tracking read variants and the _SetFromApi and NotifyChanged methods keep a
 * per-field timestamp in the separate ChangeComponent so that an incoming value older than the
 * last local change is read and dropped.
 */
using System;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Shared Alchemy form template data.
/// </summary>
[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
[DeriveINetworkedComponent(mode: SerializableMode.UpstreamOnly)]
[NativeComponent]
public struct AlchemyFormComponent : IOwnershipBased, IMappingContext<Friflo.Engine.ECS.Entity>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable, IDisposable
{
    // Dirty/api state fields
    private byte _dirtyMask;
    /// <summary>
    /// Bits follow the same 0 to 6 field order as _dirtyMask. _SetFromApi methods always set their
    /// bit; plain setters and list mutators set it only while
    /// ComponentWriteContext.Current.AutoMarkApiOnWrite is true.
    /// </summary>
    private byte _apiMask;

    /// <summary>
    /// Declaration order here matches the bit numbers and the wire order used by every serialize
    /// and delta method: Value 0, Weight 1, Flags 2, Name 3, ModelPath 4, IconPath 5, Effects 6.
    /// </summary>
    private uint _value;
    private float _weight;
    private byte _flags;
    private NativeString256 _name;
    private NativeString256 _modelPath;
    private NativeString256 _iconPath;
    /// <summary>
    /// Owned by this component and released in Dispose. A default-constructed struct leaves it
    /// uncreated; SetEffects and the readers create it with the Persistent allocator on first
    /// assignment.
    /// </summary>
    private NativeList<MagicEffectEntry> _effects;

    /// <summary>
    /// Each of the six scratch lists serves exactly one read site, so the six readers never share a
    /// buffer, and ThreadStatic gives each thread its own copy. A list is created lazily and
    /// cleared before each use, so leftover entries from a previous packet never leak into the
    /// next.
    /// </summary>
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal0;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal1;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal2;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal3;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal4;
    [ThreadStatic]
    private static NativeList<MagicEffectEntry> _threadLocal5;

    /// <summary>
    /// Per-field descriptors that let generic code reach a field by index without knowing this
    /// struct. Each entry bundles the bit index, a getter, a plain setter, an API setter that also
    /// records the timestamp, and a test of that field's _apiMask bit.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static class Fields
    {
        /// <summary>
        /// Goes through the Value property and Value_SetFromApi, so writes made through this
        /// descriptor follow the same change detection and mask rules as direct property writes.
        /// </summary>
        public static readonly Field<AlchemyFormComponent, uint> Value =
            new(0, static c => c.Value, static (ref AlchemyFormComponent c, uint v) => c.Value = v, static (ref AlchemyFormComponent c, uint v, int e) => c.Value_SetFromApi(v, e), static c => (c._apiMask & (1 << 0)) != 0);
        public static readonly Field<AlchemyFormComponent, float> Weight =
            new(1, static c => c.Weight, static (ref AlchemyFormComponent c, float v) => c.Weight = v, static (ref AlchemyFormComponent c, float v, int e) => c.Weight_SetFromApi(v, e), static c => (c._apiMask & (1 << 1)) != 0);
        public static readonly Field<AlchemyFormComponent, byte> Flags =
            new(2, static c => c.Flags, static (ref AlchemyFormComponent c, byte v) => c.Flags = v, static (ref AlchemyFormComponent c, byte v, int e) => c.Flags_SetFromApi(v, e), static c => (c._apiMask & (1 << 2)) != 0);
        public static readonly Field<AlchemyFormComponent, NativeString256> Name =
            new(3, static c => c.Name, static (ref AlchemyFormComponent c, NativeString256 v) => c.Name = v, static (ref AlchemyFormComponent c, NativeString256 v, int e) => c.Name_SetFromApi(v, e), static c => (c._apiMask & (1 << 3)) != 0);
        public static readonly Field<AlchemyFormComponent, NativeString256> ModelPath =
            new(4, static c => c.ModelPath, static (ref AlchemyFormComponent c, NativeString256 v) => c.ModelPath = v, static (ref AlchemyFormComponent c, NativeString256 v, int e) => c.ModelPath_SetFromApi(v, e), static c => (c._apiMask & (1 << 4)) != 0);
        public static readonly Field<AlchemyFormComponent, NativeString256> IconPath =
            new(5, static c => c.IconPath, static (ref AlchemyFormComponent c, NativeString256 v) => c.IconPath = v, static (ref AlchemyFormComponent c, NativeString256 v, int e) => c.IconPath_SetFromApi(v, e), static c => (c._apiMask & (1 << 5)) != 0);
        /// <summary>
        /// Unlike the scalar entries, the getter returns the _effects list itself instead of a
        /// read-only view, and the plain setter routes through SetEffects so a whole-list write
        /// still goes through the equality check and dirty marking.
        /// </summary>
        public static readonly Field<AlchemyFormComponent, NativeList<MagicEffectEntry>> Effects =
            new(6, static c => c._effects, static (ref AlchemyFormComponent c, NativeList<MagicEffectEntry> v) => c.SetEffects(v), static (ref AlchemyFormComponent c, NativeList<MagicEffectEntry> v, int e) => c.Effects_SetFromApi(v, e), static c => (c._apiMask & (1 << 6)) != 0);
    }


    // Write-change component — one timestamp per field
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    [Friflo.Engine.ECS.ComponentKey("AlchemyFormComponent.ChangeComponent")]
    public struct ChangeComponent : Friflo.Engine.ECS.IComponent
    {
        /// <summary>
        /// One timestamp per field, taken from ComponentWriteContext.Current.LastObservedTime when
        /// that field is written through a tracked path. The Tracking readers accept an incoming
        /// value only when the current observed time is at least the stored stamp.
        /// </summary>
        public uint ValueLastChanged;
        public uint WeightLastChanged;
        public uint FlagsLastChanged;
        public uint NameLastChanged;
        public uint ModelPathLastChanged;
        public uint IconPathLastChanged;
        public uint EffectsLastChanged;
    }

    /// <summary>
    /// Constructs a new component with <see cref="NativeList{T}"/> fields using the given allocator.
    /// </summary>
    public AlchemyFormComponent(AllocatorKind allocatorKind)
    {
        // Every mask starts clear, so a freshly built component reports neither dirty nor
        // API-changed until a setter or mutator runs.
        _dirtyMask = 0;
        _apiMask = 0;
        _value = 0;
        _weight = 0f;
        _flags = 0;
        _name = default;
        _modelPath = default;
        _iconPath = default;
        // This is the only place the caller's allocator is used. Later creation inside SetEffects,
        // Effects_SetFromApi and the readers always uses AllocatorKind.Persistent.
        _effects = new(8, allocatorKind);
    }

    /// <summary>
    /// Tells the conflict-resolution side which component type holds this struct's per-field
    /// timestamps.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    // ===== Value =====
    private bool IsValueDirty() => (_dirtyMask & (1 << 0)) != 0;
    /// <summary>
    /// Sets the dirty bit even when the value has not changed, unlike the property setter. The API
    /// bit is added only when the current write context asks for it.
    /// </summary>
    private void SetValueDirty()
    {
        _dirtyMask |= (byte)(1 << 0);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 0);
    }

    /// <summary>
    /// Reading has no side effects. Writing an equal value leaves both masks untouched, so repeated
    /// writes of the same number add nothing to the next delta.
    /// </summary>
    public uint Value
    {
        get => _value;
        set
        {
            if (_value != value)
            {
                _value = value;
                _dirtyMask |= (byte)(1 << 0);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= (byte)(1 << 0);
            }
        }
    }

    /// <summary>
    /// Differs from the setter in two ways: the API bit is set unconditionally, and the timestamp
    /// is recorded even when the value did not change, so an equal write from the API still claims
    /// the field for conflict resolution.
    /// </summary>
    private void Value_SetFromApi(uint value, int id)
    {
        if (_value != value)
        {
            _value = value;
            _dirtyMask |= (byte)(1 << 0);
            _apiMask |= (byte)(1 << 0);
        }
        // With no ConflictResolver in the current context the null-conditional assignment is
        // skipped, and no timestamp is recorded.
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ValueLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Explicit timestamp update that should be used instead of manually writing a new value to the current Value property.
    /// This method only updates the version, and should never be used manually.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ValueNotifyChanged(int id)
    {
        // Only stamps the field's change time for entity id; value and masks are left alone, so it
        // pairs with a value that was already written elsewhere.
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ValueLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== Weight =====
    private bool IsWeightDirty() => (_dirtyMask & (1 << 1)) != 0;
    private void SetWeightDirty()
    {
        _dirtyMask |= (byte)(1 << 1);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 1);
    }

    public float Weight
    {
        get => _weight;
        set
        {
            // A write counts as a change only when the value crosses zero or moves by more than
            // 0.1. Examples: 1.00 to 1.05 is ignored and leaves the old value; 1.0 to 1.2 is
            // stored; 0.05 to 0 is stored because exactly one side is zero. A series of small
            // steps can therefore never move the stored weight.
            if ((_weight == 0f) != (value == 0f) || Math.Abs(_weight - value) > 1e-1f)
            {
                _weight = value;
                _dirtyMask |= (byte)(1 << 1);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= (byte)(1 << 1);
            }
        }
    }

    private void Weight_SetFromApi(float value, int id)
    {
        // Same tolerance as the setter, so an API write within 0.1 of the current nonzero weight
        // keeps the old value but still stamps WeightLastChanged below.
        if ((_weight == 0f) != (value == 0f) || Math.Abs(_weight - value) > 1e-1f)
        {
            _weight = value;
            _dirtyMask |= (byte)(1 << 1);
            _apiMask |= (byte)(1 << 1);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeightLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Explicit timestamp update that should be used instead of manually writing a new value to the current Weight property.
    /// This method only updates the version, and should never be used manually.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void WeightNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeightLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== Flags =====
    private bool IsFlagsDirty() => (_dirtyMask & (1 << 2)) != 0;
    private void SetFlagsDirty()
    {
        _dirtyMask |= (byte)(1 << 2);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 2);
    }

    public byte Flags
    {
        get => _flags;
        set
        {
            // Exact byte comparison; no tolerance applies to flags.
            if (_flags != value)
            {
                _flags = value;
                _dirtyMask |= (byte)(1 << 2);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= (byte)(1 << 2);
            }
        }
    }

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

    /// <summary>
    /// Explicit timestamp update that should be used instead of manually writing a new value to the current Flags property.
    /// This method only updates the version, and should never be used manually.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void FlagsNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== Name =====
    private bool IsNameDirty() => (_dirtyMask & (1 << 3)) != 0;
    private void SetNameDirty()
    {
        _dirtyMask |= (byte)(1 << 3);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 3);
    }

    public NativeString256 Name
    {
        get => _name;
        set
        {
            // Change detection depends on NativeString256.Equals. When it reports equal, the field
            // is not rewritten and no bits are set.
            if (!_name.Equals(value))
            {
                _name = value;
                _dirtyMask |= (byte)(1 << 3);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= (byte)(1 << 3);
            }
        }
    }

    /// <summary>
    /// Same rules as Value_SetFromApi: the API bit is forced on a real change and the timestamp is
    /// always written when a resolver exists.
    /// </summary>
    private void Name_SetFromApi(NativeString256 value, int id)
    {
        if (!_name.Equals(value))
        {
            _name = value;
            _dirtyMask |= (byte)(1 << 3);
            _apiMask |= (byte)(1 << 3);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Explicit timestamp update that should be used instead of manually writing a new value to the current Name property.
    /// This method only updates the version, and should never be used manually.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void NameNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== ModelPath =====
    private bool IsModelPathDirty() => (_dirtyMask & (1 << 4)) != 0;
    private void SetModelPathDirty()
    {
        _dirtyMask |= (byte)(1 << 4);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 4);
    }

    public NativeString256 ModelPath
    {
        get => _modelPath;
        set
        {
            if (!_modelPath.Equals(value))
            {
                _modelPath = value;
                _dirtyMask |= (byte)(1 << 4);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= (byte)(1 << 4);
            }
        }
    }

    private void ModelPath_SetFromApi(NativeString256 value, int id)
    {
        if (!_modelPath.Equals(value))
        {
            _modelPath = value;
            _dirtyMask |= (byte)(1 << 4);
            _apiMask |= (byte)(1 << 4);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Explicit timestamp update that should be used instead of manually writing a new value to the current ModelPath property.
    /// This method only updates the version, and should never be used manually.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ModelPathNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== IconPath =====
    private bool IsIconPathDirty() => (_dirtyMask & (1 << 5)) != 0;
    private void SetIconPathDirty()
    {
        _dirtyMask |= (byte)(1 << 5);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 5);
    }

    public NativeString256 IconPath
    {
        get => _iconPath;
        set
        {
            if (!_iconPath.Equals(value))
            {
                _iconPath = value;
                _dirtyMask |= (byte)(1 << 5);
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= (byte)(1 << 5);
            }
        }
    }

    private void IconPath_SetFromApi(NativeString256 value, int id)
    {
        if (!_iconPath.Equals(value))
        {
            _iconPath = value;
            _dirtyMask |= (byte)(1 << 5);
            _apiMask |= (byte)(1 << 5);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Explicit timestamp update that should be used instead of manually writing a new value to the current IconPath property.
    /// This method only updates the version, and should never be used manually.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void IconPathNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== Effects =====
    private bool IsEffectsDirty() => (_dirtyMask & (1 << 6)) != 0;
    private void SetEffectsDirty()
    {
        _dirtyMask |= (byte)(1 << 6);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 6);
    }

    /// <summary>
    /// Returns a read-only view so callers cannot mutate the list without going through the methods
    /// below, which keep the dirty bit in step.
    /// </summary>
    public NativeList<MagicEffectEntry>.ReadOnly GetEffects() => _effects.AsReadOnly();
    public void SetEffects(in NativeList<MagicEffectEntry> value)
    {
        // An uncreated list is always assigned, even from an empty source, so after this call
        // _effects is created. Otherwise nothing happens when _effects.Equals reports the lists
        // equal.
        if (!_effects.IsCreated || !_effects.Equals(value))
        {
            // Creates the list only when needed; an already created list keeps its own allocator.
            _effects.TryCreate(AllocatorKind.Persistent);
            _effects.Assign(value);
            _dirtyMask |= (byte)(1 << 6);
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (byte)(1 << 6);
        }
    }

    public int EffectsCount => _effects.Count;
    public MagicEffectEntry GetEffects(int index) => _effects[index];
    /// <summary>
    /// Changes are marked only when _effects.TrySet reports success, so a rejected index leaves
    /// both masks unchanged.
    /// </summary>
    public void SetEffects(int index, in MagicEffectEntry value)
    {
        if (_effects.TrySet(index, value))
        {
            _dirtyMask |= (byte)(1 << 6);
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= (byte)(1 << 6);
        }
    }

    public bool ContainsEffects(in MagicEffectEntry value) => _effects.Contains(value);
    /// <summary>
    /// Add, Insert, RemoveAt and Clear mark bit 6 on every call with no comparison, so any of them
    /// puts the whole list into the next delta.
    /// </summary>
    public void AddEffects(in MagicEffectEntry value)
    {
        _effects.Add(value);
        _dirtyMask |= (byte)(1 << 6);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 6);
    }

    public void InsertEffects(int index, in MagicEffectEntry value)
    {
        _effects.Insert(index, value);
        _dirtyMask |= (byte)(1 << 6);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 6);
    }

    /// <summary>
    /// Returns whatever _effects.RemoveAt returns for that index, after marking the list dirty.
    /// </summary>
    public MagicEffectEntry RemoveAtEffects(int index)
    {
        var result = _effects.RemoveAt(index);
        _dirtyMask |= (byte)(1 << 6);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 6);
        return result;
    }
    /// <summary>
    /// Marks the list dirty even when it was already empty.
    /// </summary>
    public void ClearEffects()
    {
        _effects.Clear();
        _dirtyMask |= (byte)(1 << 6);
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= (byte)(1 << 6);
    }

    /// <summary>
    /// Mirrors SetEffects, except that the API bit is forced on a real change and
    /// EffectsLastChanged is stamped on every call when a resolver is present.
    /// </summary>
    private void Effects_SetFromApi(NativeList<MagicEffectEntry> value, int id)
    {
        if (!_effects.IsCreated || !_effects.Equals(value))
        {
            _effects.TryCreate(AllocatorKind.Persistent);
            _effects.Assign(value);
            _dirtyMask |= (byte)(1 << 6);
            _apiMask |= (byte)(1 << 6);
        }
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Explicit timestamp update that should be used instead of manually writing a new value to the current Effects property.
    /// This method only updates the version, and should never be used manually.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void EffectsNotifyChanged(int id)
    {
        ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    // ===== API change bitmask =====
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ClearApiFlag()
    {
        // Clears all seven API bits at once; _dirtyMask is not touched.
        _apiMask = default;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ClearApiFlag(int field)
    {
        // field is a bit index from 0 to 6; for example, field 3 clears only Name's bit. An index
        // from 8 to 31 gives a mask byte of 0xFF after the cast and clears nothing.
        _apiMask &= (byte)~(1 << field);
    }

    /// <summary>
    /// True when at least one field carries its API bit.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        // Replaces the API mask with the dirty mask, so exactly the fields changed since the last
        // ClearDirty become API changes, and any API bit for a field that is not dirty is dropped.
        _apiMask = _dirtyMask;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        // 0b1111111 is 127, covering bits 0 through 6, one per field. Adding an eighth field would
        // need a wider literal and a wider mask type.
        _apiMask = (byte)0b1111111;
    }

    // ===== Network sync =====

    private static int ReadEffectsCount(NetDataReader reader)
    {
        // Rejects a count larger than the bytes left in the packet before any entries are read.
        // For example, a count of 1000 with 40 bytes remaining throws InvalidDataException. A
        // negative count passes this check and results in an empty list.
        int count = reader.GetInt();
        if (count > reader.AvailableBytes)
            throw new System.IO.InvalidDataException("Effects count exceeds remaining packet data.");
        return count;
    }

    /// <summary>
    /// Full-state layout, which Deserialize reads back in the same order: uint value, float weight,
    /// byte flags, the three strings, an int entry count, then each entry. No mask byte is written,
    /// unlike WriteDelta.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        writer.Put(_value);
        writer.Put(_weight);
        writer.Put(_flags);
        _name.Serialize(writer);
        _modelPath.Serialize(writer);
        _iconPath.Serialize(writer);
        // An uncreated list is sent as count 0, so the reading side always gets a valid count even
        // from a default-constructed component.
        var effectsCount = _effects.IsCreated ? _effects.Count : 0;
        writer.Put(effectsCount);
        if (effectsCount > 0)
        {
            foreach (var item in _effects)
                item.Serialize(writer);
        }
    }

    /// <summary>
    /// Reads every field in Serialize order and writes through the setters and SetEffects, so only
    /// fields whose incoming value differs from the current one become dirty. Weight still uses the
    /// 0.1 tolerance.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        var newValue = reader.GetUInt();
        Value = newValue;
        var newWeight = reader.GetFloat();
        Weight = newWeight;
        var newFlags = reader.GetByte();
        Flags = newFlags;
        { var v = new NativeString256(); v.Deserialize(reader); Name = v; }
        { var v = new NativeString256(); v.Deserialize(reader); ModelPath = v; }
        { var v = new NativeString256(); v.Deserialize(reader); IconPath = v; }
        // Entries are collected into this thread's scratch list and then applied in one SetEffects
        // call, which compares the list as a whole instead of marking it dirty once per entry.
        int effectsCountEffects = ReadEffectsCount(reader);
        _threadLocal0.TryCreate(AllocatorKind.Persistent);
        _threadLocal0.Clear();
        for (int i = 0; i < effectsCountEffects; i++)
        {
            var _item = new MagicEffectEntry();
            _item.Deserialize(reader);
            _threadLocal0.Add(_item);
        }
        SetEffects(_threadLocal0);
    }

        /// <summary>
        /// Full-state read for entity id that applies each field only if LastObservedTime is not
        /// older than that field's stored stamp; otherwise the value is still read and discarded.
        /// An accepted field gets its stamp raised to the observed time.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void DeserializeTracking(NetDataReader reader, int id)
        {
            // If ConflictResolver is null, the right side is a null uint?, the lifted >= yields
            // false, and the else branch runs. With no resolver, every field is read and
            // discarded. Equal times are accepted.
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ValueLastChanged)
            {
                var newValue = reader.GetUInt();
                Value = newValue;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ValueLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // The rejected value must still be consumed; skipping this read would shift every
                // later field onto the wrong bytes.
                reader.GetUInt();
            }
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeightLastChanged)
            {
                var newWeight = reader.GetFloat();
                Weight = newWeight;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeightLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetFloat();
            }
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged)
            {
                var newFlags = reader.GetByte();
                Flags = newFlags;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetByte();
            }
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged)
            {
                { var v = new NativeString256(); v.Deserialize(reader); Name = v; }
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                { var v = new NativeString256(); v.Deserialize(reader); }
            }
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged)
            {
                { var v = new NativeString256(); v.Deserialize(reader); ModelPath = v; }
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                { var v = new NativeString256(); v.Deserialize(reader); }
            }
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged)
            {
                { var v = new NativeString256(); v.Deserialize(reader); IconPath = v; }
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                { var v = new NativeString256(); v.Deserialize(reader); }
            }
            // Both branches read the count and every entry, because the list's length on the wire
            // is known only by decoding it.
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged)
            {
                int effectsCountEffects = ReadEffectsCount(reader);
                _threadLocal1.TryCreate(AllocatorKind.Persistent);
                _threadLocal1.Clear();
                for (int i = 0; i < effectsCountEffects; i++)
                {
                    var _item = new MagicEffectEntry();
                    _item.Deserialize(reader);
                    _threadLocal1.Add(_item);
                }
                SetEffects(_threadLocal1);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // A separate scratch list only drains the rejected entries from the reader; its
                // contents are never applied and are cleared on its next use.
                int effectsCountEffects = ReadEffectsCount(reader);
                _threadLocal2.TryCreate(AllocatorKind.Persistent);
                _threadLocal2.Clear();
                for (int i = 0; i < effectsCountEffects; i++)
                {
                    var _item = new MagicEffectEntry();
                    _item.Deserialize(reader);
                    _threadLocal2.Add(_item);
                }
            }
        }
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        // Wire form is the mask byte, then only the dirty fields in bit order. Example: after
        // changing Value and Name the mask is 1 + 8 = 9, followed by a uint and then one
        // NativeString256. This method leaves _dirtyMask as it is, so ClearDirty must run
        // afterwards or the same fields go out again in the next delta.
        byte deltaMaskVar = _dirtyMask;
        writer.Put(deltaMaskVar);
        if ((_dirtyMask & (1 << 0)) != 0)
        {
            writer.Put(_value);
        }
        if ((_dirtyMask & (1 << 1)) != 0)
        {
            writer.Put(_weight);
        }
        if ((_dirtyMask & (1 << 2)) != 0)
        {
            writer.Put(_flags);
        }
        if ((_dirtyMask & (1 << 3)) != 0)
        {
            _name.Serialize(writer);
        }
        if ((_dirtyMask & (1 << 4)) != 0)
        {
            _modelPath.Serialize(writer);
        }
        if ((_dirtyMask & (1 << 5)) != 0)
        {
            _iconPath.Serialize(writer);
        }
        if ((_dirtyMask & (1 << 6)) != 0)
        {
            // Same count-then-entries encoding as Serialize, so ReadEffectsCount and the entry
            // loop work for both forms.
            var effectsCount = _effects.IsCreated ? _effects.Count : 0;
            writer.Put(effectsCount);
            if (effectsCount > 0)
            {
                foreach (var _item in _effects)
                    _item.Serialize(writer);
            }
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // The mask comes from the sender, not from local state, and decides which fields follow.
        // Each present field goes through its setter, so an unchanged incoming value does not mark
        // it dirty here.
        byte mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            var newValue = reader.GetUInt();
            Value = newValue;
        }
        if ((mask & (1 << 1)) != 0)
        {
            var newWeight = reader.GetFloat();
            Weight = newWeight;
        }
        if ((mask & (1 << 2)) != 0)
        {
            var newFlags = reader.GetByte();
            Flags = newFlags;
        }
        if ((mask & (1 << 3)) != 0)
        {
            { var v = new NativeString256(); v.Deserialize(reader); Name = v; }
        }
        if ((mask & (1 << 4)) != 0)
        {
            { var v = new NativeString256(); v.Deserialize(reader); ModelPath = v; }
        }
        if ((mask & (1 << 5)) != 0)
        {
            { var v = new NativeString256(); v.Deserialize(reader); IconPath = v; }
        }
        // A set Effects bit always carries a count, even zero; an empty incoming list still goes
        // through SetEffects and may create _effects.
        if ((mask & (1 << 6)) != 0)
        {
            int effectsCountEffects = ReadEffectsCount(reader);
            _threadLocal3.TryCreate(AllocatorKind.Persistent);
            _threadLocal3.Clear();
            for (int i = 0; i < effectsCountEffects; i++)
            {
                var _item = new MagicEffectEntry();
                _item.Deserialize(reader);
                _threadLocal3.Add(_item);
            }
            SetEffects(_threadLocal3);
        }
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Combines the delta mask with the per-field timestamp check of DeserializeTracking. A
        // field missing from the mask is neither read nor stamped; a present but outdated field is
        // read and dropped so the reader stays aligned.
        byte mask = reader.GetByte();
        if ((mask & (1 << 0)) != 0)
        {
            // Same lifted comparison as in DeserializeTracking: a null ConflictResolver makes it
            // false, so present fields are read and dropped.
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ValueLastChanged)
            {
                var newValue = reader.GetUInt();
                Value = newValue;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ValueLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetUInt();
            }
        }
        if ((mask & (1 << 1)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeightLastChanged)
            {
                var newWeight = reader.GetFloat();
                Weight = newWeight;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).WeightLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetFloat();
            }
        }
        if ((mask & (1 << 2)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged)
            {
                var newFlags = reader.GetByte();
                Flags = newFlags;
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).FlagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                reader.GetByte();
            }
        }
        if ((mask & (1 << 3)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged)
            {
                { var v = new NativeString256(); v.Deserialize(reader); Name = v; }
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).NameLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                { var v = new NativeString256(); v.Deserialize(reader); }
            }
        }
        if ((mask & (1 << 4)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged)
            {
                { var v = new NativeString256(); v.Deserialize(reader); ModelPath = v; }
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ModelPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                { var v = new NativeString256(); v.Deserialize(reader); }
            }
        }
        if ((mask & (1 << 5)) != 0)
        {
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged)
            {
                { var v = new NativeString256(); v.Deserialize(reader); IconPath = v; }
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).IconPathLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                { var v = new NativeString256(); v.Deserialize(reader); }
            }
        }
        if ((mask & (1 << 6)) != 0)
        {
            // On acceptance the entries are applied through SetEffects and the stamp is raised; on
            // rejection they are read into a separate scratch list and ignored.
            if (ComponentWriteContext.Current.LastObservedTime >= ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged)
            {
                int effectsCountEffects = ReadEffectsCount(reader);
                _threadLocal4.TryCreate(AllocatorKind.Persistent);
                _threadLocal4.Clear();
                for (int i = 0; i < effectsCountEffects; i++)
                {
                    var _item = new MagicEffectEntry();
                    _item.Deserialize(reader);
                    _threadLocal4.Add(_item);
                }
                SetEffects(_threadLocal4);
                ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).EffectsLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                int effectsCountEffects = ReadEffectsCount(reader);
                _threadLocal5.TryCreate(AllocatorKind.Persistent);
                _threadLocal5.Clear();
                for (int i = 0; i < effectsCountEffects; i++)
                {
                    var _item = new MagicEffectEntry();
                    _item.Deserialize(reader);
                    _threadLocal5.Add(_item);
                }
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ClearDirty()
    {
        // Clears every dirty bit, which empties the next WriteDelta; _apiMask is left as it is.
        _dirtyMask = 0;
    }

    /// <summary>
    /// True when any of the seven field bits is set, which means WriteDelta would write at least
    /// one field.
    /// </summary>
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public bool IsDirty => _dirtyMask != 0;

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void ClearDirty(int field)
    {
        // Same bit indexing as ClearApiFlag(int); for example, field 6 clears only the Effects
        // bit.
        _dirtyMask &= (byte)~(1 << field);
    }

    /// <summary>
    /// Copies every field through its setter, so only fields that differ from the source become
    /// dirty. A weight within 0.1 of the current nonzero value is not copied. Timestamps are not
    /// touched.
    /// </summary>
    internal void Assign(in AlchemyFormComponent value)
    {
        Value = value.Value;
        Weight = value.Weight;
        Flags = value.Flags;
        Name = value.Name;
        ModelPath = value.ModelPath;
        IconPath = value.IconPath;
        // The source list is handed to SetEffects, which creates _effects if needed; the source
        // component keeps its own list.
        SetEffects(value._effects);
    }

    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public void Dispose()
    {
        // Releases the list this component owns. The thread-static scratch lists are not released
        // here.
        _effects.Dispose();
    }
}
