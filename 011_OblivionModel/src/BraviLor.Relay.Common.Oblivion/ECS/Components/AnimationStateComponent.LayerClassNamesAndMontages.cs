/*
 * Tracks writes to a group of animation-state fields of a partial struct, using two 64-bit masks
 * that the struct's partial files share. _dirtyMask gets a field's bit whenever its stored value
 * actually changes, and _apiMask gets the same bit when the write counts as an API write. Each
 * field has a plain setter, a _SetFromApi variant that always sets the API bit on change and
 * stamps a per-field time in the conflict resolver's change component, and a NotifyChanged method
 * that only stamps that time. The fields here use bits 39 to 48, and the helpers at the end clear,
 * copy or fill _apiMask.
 */
using System.ComponentModel;
using Friflo.Engine.ECS;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Interning;
using BraviLor.Api.Serialization;
using BraviLor.Native.Logging;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AnimationStateComponent : IOwnershipBased, INativeInit, INetworkedComponent, IInternedComponent {
    /// <summary>
    /// Stamps ComponentWriteContext.Current.LastObservedTime on the GetUpAnimLayerClassName entry
    /// of the change component for id, and does nothing when no conflict resolver is set; neither
    /// mask is touched, so the value is not marked dirty.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void GetUpAnimLayerClassNameNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).GetUpAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// 0x8000000000 is 1UL &lt;&lt; 39, the InAirAnimLayerClassName bit; only that bit of
    /// _dirtyMask decides the result, so other fields' bits never affect it.
    /// </summary>
    bool IsInAirAnimLayerClassNameDirty() => (_dirtyMask & 0x8000000000uL) != 0;

    void SetInAirAnimLayerClassNameDirty(){
        // Sets the dirty bit whether or not the value changed, which the property setter below
        // never does for an equal value.
        _dirtyMask |= 0x8000000000uL;
        // AutoMarkApiOnWrite is read from the current write context at call time, so the same
        // write can count as an API write in one context and not in another.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x8000000000uL;
    }

    /// <summary>
    /// The setter writes only when NativeString256.Equals reports a difference, so assigning equal
    /// text leaves the field and both masks untouched.
    /// </summary>
    public NativeString256 InAirAnimLayerClassName {
        get => _inAirAnimLayerClassName;
        set {
            if (!_inAirAnimLayerClassName.Equals(value)) {
                _inAirAnimLayerClassName = value;
                _dirtyMask |= 0x8000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x8000000000uL;
            }
        }
    }
    /// <summary>
    /// Unlike the property setter, sets the API bit whenever the value differs, regardless of
    /// AutoMarkApiOnWrite.
    /// </summary>
    void InAirAnimLayerClassName_SetFromApi(NativeString256 value, int id){
        if (!_inAirAnimLayerClassName.Equals(value)) {
            _inAirAnimLayerClassName = value;
            _dirtyMask |= 0x8000000000uL;
            _apiMask |= 0x8000000000uL;
        }
        // The timestamp is recorded outside the equality check, so a repeated API write of the
        // same text still refreshes the field's change time; without a resolver only the value
        // write happens.
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).InAirAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    /// <summary>
    /// Records the change time alone, leaving the value and both masks as they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void InAirAnimLayerClassNameNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).InAirAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 40 (0x10000000000) marks TorchAnimLayerClassName and follows the same setter, API and
    /// notify pattern as bit 39.
    /// </summary>
    bool IsTorchAnimLayerClassNameDirty() => (_dirtyMask & 0x10000000000uL) != 0;

    void SetTorchAnimLayerClassNameDirty(){
        _dirtyMask |= 0x10000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x10000000000uL;
    }

    public NativeString256 TorchAnimLayerClassName {
        get => _torchAnimLayerClassName;
        set {
            if (!_torchAnimLayerClassName.Equals(value)) {
                _torchAnimLayerClassName = value;
                _dirtyMask |= 0x10000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x10000000000uL;
            }
        }
    }
    /// <summary>
    /// Sets the API bit on change and refreshes the resolver timestamp even when the value is
    /// equal.
    /// </summary>
    void TorchAnimLayerClassName_SetFromApi(NativeString256 value, int id){
        if (!_torchAnimLayerClassName.Equals(value)) {
            _torchAnimLayerClassName = value;
            _dirtyMask |= 0x10000000000uL;
            _apiMask |= 0x10000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).TorchAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void TorchAnimLayerClassNameNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).TorchAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 41 (0x20000000000) marks ShieldHandPoseAnimLayerClassName.
    /// </summary>
    bool IsShieldHandPoseAnimLayerClassNameDirty() => (_dirtyMask & 0x20000000000uL) != 0;

    void SetShieldHandPoseAnimLayerClassNameDirty(){
        _dirtyMask |= 0x20000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x20000000000uL;
    }

    public NativeString256 ShieldHandPoseAnimLayerClassName {
        get => _shieldHandPoseAnimLayerClassName;
        set {
            if (!_shieldHandPoseAnimLayerClassName.Equals(value)) {
                _shieldHandPoseAnimLayerClassName = value;
                _dirtyMask |= 0x20000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x20000000000uL;
            }
        }
    }
    /// <summary>
    /// Sets the API bit on change and refreshes the resolver timestamp even when the value is
    /// equal.
    /// </summary>
    void ShieldHandPoseAnimLayerClassName_SetFromApi(NativeString256 value, int id){
        if (!_shieldHandPoseAnimLayerClassName.Equals(value)) {
            _shieldHandPoseAnimLayerClassName = value;
            _dirtyMask |= 0x20000000000uL;
            _apiMask |= 0x20000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).ShieldHandPoseAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ShieldHandPoseAnimLayerClassNameNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).ShieldHandPoseAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 42 (0x40000000000) marks HasMeleeWeapon.
    /// </summary>
    bool IsHasMeleeWeaponDirty() => (_dirtyMask & 0x40000000000uL) != 0;

    void SetHasMeleeWeaponDirty(){
        _dirtyMask |= 0x40000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x40000000000uL;
    }

    /// <summary>
    /// Stored as a byte where any nonzero value reads as true. The setter compares truthiness, so a
    /// stored byte of 2 and an incoming true count as equal and nothing is written.
    /// </summary>
    public bool HasMeleeWeapon {
        get => _hasMeleeWeapon != 0;
        set {
            if ((_hasMeleeWeapon != 0) != value) {
                // Writes exactly 0 or 1, so the stored byte holds only those two values after a
                // setter write.
                _hasMeleeWeapon = value ? (byte)1 : (byte)0;
                _dirtyMask |= 0x40000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x40000000000uL;
            }
        }
    }
    /// <summary>
    /// Uses the same truthiness comparison as the setter before setting both bits, then stamps the
    /// resolver time unconditionally.
    /// </summary>
    void HasMeleeWeapon_SetFromApi(bool value, int id){
        if ((_hasMeleeWeapon != 0) != value) {
            _hasMeleeWeapon = value ? (byte)1 : (byte)0;
            _dirtyMask |= 0x40000000000uL;
            _apiMask |= 0x40000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).HasMeleeWeaponLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void HasMeleeWeaponNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).HasMeleeWeaponLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 43 (0x80000000000) marks MeleeSequenceName.
    /// </summary>
    bool IsMeleeSequenceNameDirty() => (_dirtyMask & 0x80000000000uL) != 0;

    void SetMeleeSequenceNameDirty(){
        _dirtyMask |= 0x80000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x80000000000uL;
    }

    public NativeString256 MeleeSequenceName {
        get => _meleeSequenceName;
        set {
            if (!_meleeSequenceName.Equals(value)) {
                _meleeSequenceName = value;
                _dirtyMask |= 0x80000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x80000000000uL;
            }
        }
    }
    void MeleeSequenceName_SetFromApi(NativeString256 value, int id){
        if (!_meleeSequenceName.Equals(value)) {
            _meleeSequenceName = value;
            _dirtyMask |= 0x80000000000uL;
            _apiMask |= 0x80000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MeleeSequenceNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MeleeSequenceNameNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MeleeSequenceNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 44 (0x100000000000) marks MeleePlayRate.
    /// </summary>
    bool IsMeleePlayRateDirty() => (_dirtyMask & 0x100000000000uL) != 0;

    void SetMeleePlayRateDirty(){
        _dirtyMask |= 0x100000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x100000000000uL;
    }

    public float MeleePlayRate {
        get => _meleePlayRate;
        set {
            // A write counts only when the value crosses to or from exactly zero, or differs from
            // the stored value by more than 0.1. From a stored 1.0, setting 1.08 is ignored and
            // 1.15 is stored; from 0.05, setting 0 is stored because zero-ness flips. Steps are
            // compared with the stored value, so 1.05 and then 1.09 both leave 1.0 in place. A NaN
            // input fails both tests unless the stored value is 0, so it is ignored.
            if ((_meleePlayRate == 0f) != (value == 0f) || System.Math.Abs(_meleePlayRate - value) > 0.1f) {
                _meleePlayRate = value;
                _dirtyMask |= 0x100000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x100000000000uL;
            }
        }
    }
    /// <summary>
    /// Applies the same 0.1 tolerance and zero rule as the setter. A value inside the tolerance
    /// leaves the field and masks alone but still refreshes the resolver timestamp.
    /// </summary>
    void MeleePlayRate_SetFromApi(float value, int id){
        if ((_meleePlayRate == 0f) != (value == 0f) || System.Math.Abs(_meleePlayRate - value) > 0.1f) {
            _meleePlayRate = value;
            _dirtyMask |= 0x100000000000uL;
            _apiMask |= 0x100000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MeleePlayRateLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MeleePlayRateNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MeleePlayRateLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 45 (0x200000000000) marks the MeleeMontageSamples list.
    /// </summary>
    bool IsMeleeMontageSamplesDirty() => (_dirtyMask & 0x200000000000uL) != 0;

    void SetMeleeMontageSamplesDirty(){
        _dirtyMask |= 0x200000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x200000000000uL;
    }

    /// <summary>
    /// Hands out a read-only view, so changes go through the methods below, which set the dirty
    /// bit.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly GetMeleeMontageSamples() => _meleeMontageSamples.AsReadOnly();

    public void SetMeleeMontageSamples(in NativeList<SequencedSample> value) {
        // A list that is not yet created always counts as changed, so the first assignment creates
        // it and marks it dirty even when the incoming list is empty. After that, content equality
        // skips identical assignments.
        if (!_meleeMontageSamples.IsCreated || !_meleeMontageSamples.Equals(in value)) {
            // TryCreate comes before Assign so that Assign targets an allocated list.
            _meleeMontageSamples.TryCreate();
            _meleeMontageSamples.Assign(value);
            _dirtyMask |= 0x200000000000uL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 0x200000000000uL;
        }
    }

    /// <summary>
    /// Count and the indexed getter read the list directly and touch no mask.
    /// </summary>
    public int MeleeMontageSamplesCount => _meleeMontageSamples.Count;
    public SequencedSample GetMeleeMontageSamples(int index) => _meleeMontageSamples[index];

    public void SetMeleeMontageSamples(int index, in SequencedSample value) {
        // Marks dirty only when TrySet returns true, so a set that TrySet rejects leaves both
        // masks unchanged.
        if (_meleeMontageSamples.TrySet(index, value)) {
            _dirtyMask |= 0x200000000000uL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 0x200000000000uL;
        }
    }

    public bool ContainsMeleeMontageSamples(in SequencedSample value) => _meleeMontageSamples.Contains(in value);

    /// <summary>
    /// Add, Insert, RemoveAt and Clear mark the field dirty with no equality check, so clearing an
    /// already empty list still sets bit 45.
    /// </summary>
    public void AddMeleeMontageSamples(in SequencedSample value) {
        _meleeMontageSamples.Add(value);
        _dirtyMask |= 0x200000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x200000000000uL;
    }
    
    public void InsertMeleeMontageSamples(int index, in SequencedSample value) {
        _meleeMontageSamples.Insert(index, value);
        _dirtyMask |= 0x200000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x200000000000uL;
    }

    public SequencedSample RemoveAtMeleeMontageSamples(int index) {
        // Keeps the removed element and returns it after the masks are updated.
        var removedValue = _meleeMontageSamples.RemoveAt(index);
        _dirtyMask |= 0x200000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x200000000000uL;
        return removedValue;
    }

    public void ClearMeleeMontageSamples() {
        _meleeMontageSamples.Clear();
        _dirtyMask |= 0x200000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x200000000000uL;
    }

    /// <summary>
    /// Takes the list by value where the public setter takes it by in. It uses the same
    /// create-then-assign rule, always sets the API bit on change, and refreshes the resolver time
    /// even when the contents match.
    /// </summary>
    void MeleeMontageSamples_SetFromApi(NativeList<SequencedSample> value, int id) {
        if (!_meleeMontageSamples.IsCreated || !_meleeMontageSamples.Equals(in value)) {
            _meleeMontageSamples.TryCreate();
            _meleeMontageSamples.Assign(value);
            _dirtyMask |= 0x200000000000uL;
            _apiMask |= 0x200000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MeleeMontageSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    /// <summary>
    /// Records the list's change time without comparing or marking anything.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MeleeMontageSamplesNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MeleeMontageSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 46 (0x400000000000) marks MontageName.
    /// </summary>
    bool IsMontageNameDirty() => (_dirtyMask & 0x400000000000uL) != 0;

    void SetMontageNameDirty(){
        _dirtyMask |= 0x400000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x400000000000uL;
    }

    public NativeString256 MontageName {
        get => _montageName;
        set {
            if (!_montageName.Equals(value)) {
                _montageName = value;
                _dirtyMask |= 0x400000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x400000000000uL;
            }
        }
    }
    /// <summary>
    /// Sets the API bit on change and refreshes the resolver timestamp even when the name is equal.
    /// </summary>
    void MontageName_SetFromApi(NativeString256 value, int id){
        if (!_montageName.Equals(value)) {
            _montageName = value;
            _dirtyMask |= 0x400000000000uL;
            _apiMask |= 0x400000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MontageNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MontageNameNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MontageNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 47 (0x800000000000) marks MontagePosition.
    /// </summary>
    bool IsMontagePositionDirty() => (_dirtyMask & 0x800000000000uL) != 0;

    void SetMontagePositionDirty(){
        _dirtyMask |= 0x800000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x800000000000uL;
    }

    public float MontagePosition {
        get => _montagePosition;
        set {
            // Uses the same 0.1 tolerance and zero rule as MeleePlayRate: from 3.0, a move to 3.05
            // is dropped, 3.2 is stored, and any move to exactly 0 is stored.
            if ((_montagePosition == 0f) != (value == 0f) || System.Math.Abs(_montagePosition - value) > 0.1f) {
                _montagePosition = value;
                _dirtyMask |= 0x800000000000uL;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    _apiMask |= 0x800000000000uL;
            }
        }
    }
    /// <summary>
    /// Drops small moves the same way, but still stamps the resolver time for every call.
    /// </summary>
    void MontagePosition_SetFromApi(float value, int id){
        if ((_montagePosition == 0f) != (value == 0f) || System.Math.Abs(_montagePosition - value) > 0.1f) {
            _montagePosition = value;
            _dirtyMask |= 0x800000000000uL;
            _apiMask |= 0x800000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MontagePositionLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MontagePositionNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MontagePositionLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }

    /// <summary>
    /// Bit 48 (0x1000000000000) marks MontageSamples and is the highest bit that
    /// MarkAllChangedFromApi sets.
    /// </summary>
    bool IsMontageSamplesDirty() => (_dirtyMask & 0x1000000000000uL) != 0;

    void SetMontageSamplesDirty(){
        _dirtyMask |= 0x1000000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x1000000000000uL;
    }

    public NativeList<SequencedSample>.ReadOnly GetMontageSamples() => _montageSamples.AsReadOnly();

    public void SetMontageSamples(in NativeList<SequencedSample> value) {
        // Uses the same rule as the melee list: an uncreated list counts as changed, and otherwise
        // equal contents are skipped.
        if (!_montageSamples.IsCreated || !_montageSamples.Equals(in value)) {
            _montageSamples.TryCreate();
            _montageSamples.Assign(value);
            _dirtyMask |= 0x1000000000000uL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 0x1000000000000uL;
        }
    }

    public int MontageSamplesCount => _montageSamples.Count;
    public SequencedSample GetMontageSamples(int index) => _montageSamples[index];

    public void SetMontageSamples(int index, in SequencedSample value) {
        // Marks dirty only when TrySet returns true.
        if (_montageSamples.TrySet(index, value)) {
            _dirtyMask |= 0x1000000000000uL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                _apiMask |= 0x1000000000000uL;
        }
    }

    public bool ContainsMontageSamples(in SequencedSample value) => _montageSamples.Contains(in value);

    public void AddMontageSamples(in SequencedSample value) {
        // Add, Insert, RemoveAt and Clear set bit 48 with no check for an actual change.
        _montageSamples.Add(value);
        _dirtyMask |= 0x1000000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x1000000000000uL;
    }
    
    public void InsertMontageSamples(int index, in SequencedSample value) {
        _montageSamples.Insert(index, value);
        _dirtyMask |= 0x1000000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x1000000000000uL;
    }

    public SequencedSample RemoveAtMontageSamples(int index) {
        // Returns the removed element after the dirty and API bits are updated.
        var removedValue = _montageSamples.RemoveAt(index);
        _dirtyMask |= 0x1000000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x1000000000000uL;
        return removedValue;
    }

    public void ClearMontageSamples() {
        _montageSamples.Clear();
        _dirtyMask |= 0x1000000000000uL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            _apiMask |= 0x1000000000000uL;
    }

    /// <summary>
    /// Creates the list if needed, assigns it, sets both bits on change, and refreshes the resolver
    /// timestamp whether or not the contents differ.
    /// </summary>
    void MontageSamples_SetFromApi(NativeList<SequencedSample> value, int id) {
        if (!_montageSamples.IsCreated || !_montageSamples.Equals(in value)) {
            _montageSamples.TryCreate();
            _montageSamples.Assign(value);
            _dirtyMask |= 0x1000000000000uL;
            _apiMask |= 0x1000000000000uL;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MontageSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    /// <summary>
    /// Records the change time only; the list and both masks stay untouched.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MontageSamplesNotifyChanged(int id){
        if (ComponentWriteContext.Current.ConflictResolver != null)
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<AnimationStateComponent.ChangeComponent>(id).MontageSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
    }
    /// <summary>
    /// Zeroes every API bit, including those of fields in the other partial files, and leaves
    /// _dirtyMask as it is.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag() => _apiMask = 0;
    /// <summary>
    /// Clears one API bit by its index; for example, ClearApiFlag(45) clears 1UL &lt;&lt; 45, the
    /// MeleeMontageSamples bit. C# masks a ulong shift count to its low six bits, so field 64 acts
    /// like field 0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field) => _apiMask &= ~(1UL << field);
    /// <summary>
    /// True when any API bit is set, whether it came from the setters, a _SetFromApi method or the
    /// mark helpers.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0UL;
    /// <summary>
    /// Replaces rather than merges: _apiMask becomes a copy of _dirtyMask, so an API bit on a field
    /// that is not dirty is dropped.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi() => _apiMask = this._dirtyMask;
    /// <summary>
    /// 0x1FFFFFFFFFFFF sets the 49 bits 0 through 48, ending at the MontageSamples bit, whether or
    /// not those fields are dirty; bits 49 to 63 stay clear.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi() => _apiMask = 0x1FFFFFFFFFFFFuL;
}
