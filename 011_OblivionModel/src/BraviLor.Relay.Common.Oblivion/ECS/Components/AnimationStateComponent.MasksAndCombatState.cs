/*
 * Tracks changes to the component's first five fields with one bit per field in two 64-bit masks:
 * bit 0 InCombatStance, 1 CurrentAnimAction, 2 AnimActionSamples, 3 ComboHitIndex and 4
 * WeaponDrawn. Public setters set a field's dirty bit only when the value really changes. They
 * also set the matching API bit when the current ComponentWriteContext asks for it. The
 * _SetFromApi variants set both bits on a change, then stamp the field's last-changed time through
 * the context's conflict resolver, keyed by id. Nothing here clears a bit, so bits only build up
 * between clears.
 */
using System.ComponentModel;
using BraviLor.Api.Multiplayer;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The pieces of the generated component that no other piece holds: the dirty and API masks, the thread-local
// lists the readers fill, the change component's type and the accessors of fields 0-4.
public partial struct AnimationStateComponent
{
    /// <summary>
    /// Bit n is set once field n changes, so after CurrentAnimAction and WeaponDrawn change, the
    /// mask is 2 | 16 = 18.
    /// </summary>
    private ulong _dirtyMask;
    /// <summary>
    /// In this file, each write that sets a bit here also sets the same bit in _dirtyMask.
    /// </summary>
    private ulong _apiMask;

    /// <summary>
    /// Names the nested type whose per-field LastChanged timestamps the NotifyChanged methods below
    /// write through the conflict resolver.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public System.Type GetChangeComponent() => typeof(ChangeComponent);

    /// <summary>
    /// Each thread gets its own copy of these static lists, and it starts at the NativeList default
    /// value on every thread because [ThreadStatic] fields take no per-thread initializer.
    /// </summary>
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal0;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal1;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal2;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal3;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal4;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal5;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal6;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal7;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal8;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal9;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal10;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal11;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal12;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal13;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal14;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal15;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal16;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal17;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal18;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal19;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal20;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal21;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal22;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal23;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal24;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal25;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal26;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal27;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal28;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal29;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal40;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal41;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal42;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal43;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal44;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal45;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal46;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal47;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal48;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal49;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal50;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal51;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal52;
    [ThreadStatic] private static NativeList<NativeString256> _threadLocal53;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal54;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal55;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal56;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal57;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal58;
    [ThreadStatic] private static NativeList<SequencedSample> _threadLocal59;

    // The reader of the delta piece uses its scratch lists as fields of the component
    private NativeList<SequencedSample> _threadLocal30;
    private NativeList<NativeString256> _threadLocal31;
    private NativeList<NativeString256> _threadLocal32;
    private NativeList<NativeString256> _threadLocal33;
    private NativeList<NativeString256> _threadLocal34;
    private NativeList<NativeString256> _threadLocal35;
    private NativeList<NativeString256> _threadLocal36;
    private NativeList<SequencedSample> _threadLocal37;
    private NativeList<SequencedSample> _threadLocal38;
    private NativeList<SequencedSample> _threadLocal39;

    // ---- InCombatStance ----

    private bool IsInCombatStanceDirty() => (_dirtyMask & 1ul) != 0ul;

    /// <summary>
    /// Bit 0 marks InCombatStance. Its getter turns any nonzero stored byte into true.
    /// </summary>
    private void SetInCombatStanceDirty()
    {
        _dirtyMask |= 1ul;
        // The flag is read from whichever context is current at the time of the write, so the same
        // setter may or may not mark the API bit.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul;
        }
    }

    public bool InCombatStance
    {
        get => _inCombatStance != 0;
        set
        {
            // The test compares booleans, not bytes, so a stored 2 set to true counts as no change
            // and leaves both masks alone.
            if ((_inCombatStance != 0) != value)
            {
                // The setter normalises the stored byte to exactly 0 or 1.
                _inCombatStance = value ? (byte)1 : (byte)0;
                SetInCombatStanceDirty();
            }
        }
    }

    /// <summary>
    /// Unlike the public setter, this path sets the API bit whatever the context's
    /// AutoMarkApiOnWrite says.
    /// </summary>
    private void InCombatStance_SetFromApi(bool value, int id)
    {
        if ((_inCombatStance != 0) != value)
        {
            _inCombatStance = value ? (byte)1 : (byte)0;
            _dirtyMask |= 1ul;
            _apiMask |= 1ul;
        }
        // The notification runs even when the value is unchanged, so an API write of the same
        // value still refreshes the timestamp.
        InCombatStanceNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void InCombatStanceNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        // With no resolver in the context, no timestamp is kept and only the masks record the
        // write.
        if (context.ConflictResolver is not null)
        {
            // The id picks whose change component receives the context's LastObservedTime as this
            // field's last-changed stamp.
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).InCombatStanceLastChanged = context.LastObservedTime;
        }
    }

    // ---- CurrentAnimAction ----

    private bool IsCurrentAnimActionDirty() => (_dirtyMask & 2ul) != 0ul;

    /// <summary>
    /// Bit 1 marks CurrentAnimAction, so a change sets the masks to at least 2.
    /// </summary>
    private void SetCurrentAnimActionDirty()
    {
        _dirtyMask |= 2ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 2ul;
        }
    }

    public byte CurrentAnimAction
    {
        get => _currentAnimAction;
        set
        {
            // The byte is compared directly, so setting 7 over 7 marks nothing.
            if (_currentAnimAction != value)
            {
                _currentAnimAction = value;
                SetCurrentAnimActionDirty();
            }
        }
    }

    /// <summary>
    /// The API write of the current action byte sets bit 1 in both masks on a change and then
    /// always stamps the time.
    /// </summary>
    private void CurrentAnimAction_SetFromApi(byte value, int id)
    {
        if (_currentAnimAction != value)
        {
            _currentAnimAction = value;
            _dirtyMask |= 2ul;
            _apiMask |= 2ul;
        }
        CurrentAnimActionNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CurrentAnimActionNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CurrentAnimActionLastChanged = context.LastObservedTime;
        }
    }

    // ---- AnimActionSamples ----

    private bool IsAnimActionSamplesDirty() => (_dirtyMask & 4ul) != 0ul;

    /// <summary>
    /// Bit 2 covers the whole sample list, so any single element edit flags the entire field.
    /// </summary>
    private void SetAnimActionSamplesDirty()
    {
        _dirtyMask |= 4ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 4ul;
        }
    }

    /// <summary>
    /// The view is read-only, so changes must go through the setters below, which keep the dirty
    /// bit accurate.
    /// </summary>
    public NativeList<SequencedSample>.ReadOnly GetAnimActionSamples() => _animActionSamples.AsReadOnly();

    public void SetAnimActionSamples(in NativeList<SequencedSample> value)
    {
        // While the list is not yet created, the Equals check is skipped, so the first assignment
        // always dirties, even with an empty value.
        if (!_animActionSamples.IsCreated || !_animActionSamples.Equals(in value))
        {
            // The list is created with the persistent allocator before Assign runs, so Assign
            // always has a list to write into.
            _animActionSamples.TryCreate(AllocatorKind.Persistent);
            _animActionSamples.Assign(in value);
            SetAnimActionSamplesDirty();
        }
    }

    public int AnimActionSamplesCount => _animActionSamples.Count;

    public SequencedSample GetAnimActionSamples(int index) => _animActionSamples[index];

    public void SetAnimActionSamples(int index, in SequencedSample value)
    {
        // Masks change only when TrySet returns true. A false result leaves both masks as they
        // were.
        if (_animActionSamples.TrySet(index, value))
        {
            SetAnimActionSamplesDirty();
        }
    }

    public bool ContainsAnimActionSamples(in SequencedSample value) => _animActionSamples.Contains(in value);

    /// <summary>
    /// Add always dirties, and duplicates are allowed. Use ContainsAnimActionSamples first if the
    /// caller needs unique samples.
    /// </summary>
    public void AddAnimActionSamples(in SequencedSample value)
    {
        _animActionSamples.Add(in value);
        SetAnimActionSamplesDirty();
    }

    public void InsertAnimActionSamples(int index, in SequencedSample value)
    {
        _animActionSamples.Insert(index, in value);
        SetAnimActionSamplesDirty();
    }

    public SequencedSample RemoveAtAnimActionSamples(int index)
    {
        // The removed sample is held and returned after the dirty bit is set.
        var removed = _animActionSamples.RemoveAt(index);
        SetAnimActionSamplesDirty();
        return removed;
    }

    public void ClearAnimActionSamples()
    {
        // Clearing an already empty list still sets bit 2.
        _animActionSamples.Clear();
        SetAnimActionSamplesDirty();
    }

    private void AnimActionSamples_SetFromApi(NativeList<SequencedSample> value, int id)
    {
        // The API path uses the same create-then-assign steps but sets bit 2 in both masks
        // directly.
        if (!_animActionSamples.IsCreated || !_animActionSamples.Equals(in value))
        {
            _animActionSamples.TryCreate(AllocatorKind.Persistent);
            _animActionSamples.Assign(in value);
            _dirtyMask |= 4ul;
            _apiMask |= 4ul;
        }
        // The timestamp is stamped even when the incoming list equals the stored one.
        AnimActionSamplesNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AnimActionSamplesNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AnimActionSamplesLastChanged = context.LastObservedTime;
        }
    }

    // ---- ComboHitIndex ----

    private bool IsComboHitIndexDirty() => (_dirtyMask & 8ul) != 0ul;

    /// <summary>
    /// Bit 3 marks ComboHitIndex, so a change sets the masks to at least 8.
    /// </summary>
    private void SetComboHitIndexDirty()
    {
        _dirtyMask |= 8ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 8ul;
        }
    }

    public int ComboHitIndex
    {
        get => _comboHitIndex;
        set
        {
            // A plain int comparison, so moving the index from 2 to 3 sets bit 3, while rewriting
            // 3 does nothing.
            if (_comboHitIndex != value)
            {
                _comboHitIndex = value;
                SetComboHitIndexDirty();
            }
        }
    }

    /// <summary>
    /// This sets bit 3 in both masks on a change, then records LastObservedTime as
    /// ComboHitIndexLastChanged through the resolver.
    /// </summary>
    private void ComboHitIndex_SetFromApi(int value, int id)
    {
        if (_comboHitIndex != value)
        {
            _comboHitIndex = value;
            _dirtyMask |= 8ul;
            _apiMask |= 8ul;
        }
        ComboHitIndexNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ComboHitIndexNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ComboHitIndexLastChanged = context.LastObservedTime;
        }
    }

    // ---- WeaponDrawn ----

    private bool IsWeaponDrawnDirty() => (_dirtyMask & 16ul) != 0ul;

    /// <summary>
    /// Bit 4 is 16, the highest bit any field in this file uses.
    /// </summary>
    private void SetWeaponDrawnDirty()
    {
        _dirtyMask |= 16ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 16ul;
        }
    }

    public bool WeaponDrawn
    {
        get => _weaponDrawn != 0;
        set
        {
            // This normalises to a boolean like InCombatStance, so only a real true/false flip
            // dirties WeaponDrawn.
            if ((_weaponDrawn != 0) != value)
            {
                _weaponDrawn = value ? (byte)1 : (byte)0;
                SetWeaponDrawnDirty();
            }
        }
    }

    private void WeaponDrawn_SetFromApi(bool value, int id)
    {
        if ((_weaponDrawn != 0) != value)
        {
            _weaponDrawn = value ? (byte)1 : (byte)0;
            // On a flip, both masks gain 16 no matter what AutoMarkApiOnWrite is set to.
            _dirtyMask |= 16ul;
            _apiMask |= 16ul;
        }
        WeaponDrawnNotifyChanged(id);
    }

}
