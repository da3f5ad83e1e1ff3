/*
 * Keeps one entity's animation and movement state (bool flags, character state flags, three string
 * tag lists and a gait string) and records which fields changed in two 64-bit masks, with one bit
 * per field from 32 up to 32768. Public setters and list mutators write only on a real change (the
 * list Add, Insert, RemoveAt and Clear methods excepted), set the field's dirty bit, and set the
 * same bit in the API mask only when the ambient ComponentWriteContext has AutoMarkApiOnWrite. The
 * private _SetFromApi methods set both bits directly and then call the matching NotifyChanged
 * method. That method stamps the context's LastObservedTime onto the field's entry in the conflict
 * resolver's change component for the given id. Tag lists are allocated with a persistent
 * allocator the first time a whole list is assigned.
 */
#pragma warning disable CS8632 // The annotation for nullable reference types should only be used in code within a '#nullable' annotations context.

using System.ComponentModel;
using BraviLor.Api.Multiplayer;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// S2C animation replication so remote clients drive the correct movement anim set each tick.
/// </summary>
public partial struct AnimationStateComponent
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WeaponDrawnNotifyChanged(int id)
    {
        // The ambient context is read once into a local, so the null check and the timestamp below
        // come from the same context value.
        var context = ComponentWriteContext.Current;
        // With no conflict resolver in the context, the method does nothing and no timestamp is
        // recorded.
        if (context.ConflictResolver is not null)
        {
            // Stores the context's LastObservedTime, not a fresh clock reading, as the time
            // WeaponDrawn last changed for entity id.
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WeaponDrawnLastChanged = context.LastObservedTime;
        }
    }

    // ---- CompWeaponDrawn ----

    private bool IsCompWeaponDrawnDirty() => (_dirtyMask & 32ul) != 0ul;

    /// <summary>
    /// CompWeaponDrawn owns bit 5 (value 32) in both masks. A plain write always marks it dirty but
    /// only flags it as an API write when the context asks for that.
    /// </summary>
    private void SetCompWeaponDrawnDirty()
    {
        _dirtyMask |= 32ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 32ul;
        }
    }

    public bool CompWeaponDrawn
    {
        // Stored as a byte; any nonzero byte reads as true, while the setter only ever writes 0 or
        // 1.
        get => _compWeaponDrawn != 0;
        set
        {
            // Compares decoded bools, so writing true over a stored 1 leaves both masks untouched.
            if ((_compWeaponDrawn != 0) != value)
            {
                _compWeaponDrawn = value ? (byte)1 : (byte)0;
                SetCompWeaponDrawnDirty();
            }
        }
    }

    /// <summary>
    /// Unlike the public setter, this path sets the API bit whatever AutoMarkApiOnWrite says.
    /// </summary>
    private void CompWeaponDrawn_SetFromApi(bool value, int id)
    {
        if ((_compWeaponDrawn != 0) != value)
        {
            _compWeaponDrawn = value ? (byte)1 : (byte)0;
            _dirtyMask |= 32ul;
            _apiMask |= 32ul;
        }
        // Sits outside the change check, so an API write of an equal value still refreshes
        // CompWeaponDrawnLastChanged.
        CompWeaponDrawnNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CompWeaponDrawnNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            // Only the timestamp for this one field is written; the other fields' last-changed
            // times in the change component are left as they were.
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CompWeaponDrawnLastChanged = context.LastObservedTime;
        }
    }

    // ---- CharacterStateFlags ----

    private bool IsCharacterStateFlagsDirty() => (_dirtyMask & 64ul) != 0ul;

    /// <summary>
    /// CharacterStateFlags owns bit 6 (value 64).
    /// </summary>
    private void SetCharacterStateFlagsDirty()
    {
        _dirtyMask |= 64ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 64ul;
        }
    }

    public CharacterStateFlags CharacterStateFlags
    {
        get => _characterStateFlags;
        set
        {
            // The whole value is compared with !=, so a write that differs in any part marks the
            // field dirty once.
            if (_characterStateFlags != value)
            {
                _characterStateFlags = value;
                SetCharacterStateFlagsDirty();
            }
        }
    }

    /// <summary>
    /// Same order as the other API setters: update and mark both bits only on change, then notify
    /// in every case.
    /// </summary>
    private void CharacterStateFlags_SetFromApi(CharacterStateFlags value, int id)
    {
        if (_characterStateFlags != value)
        {
            _characterStateFlags = value;
            _dirtyMask |= 64ul;
            _apiMask |= 64ul;
        }
        CharacterStateFlagsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CharacterStateFlagsNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CharacterStateFlagsLastChanged = context.LastObservedTime;
        }
    }

    // ---- WantsToRun ----

    private bool IsWantsToRunDirty() => (_dirtyMask & 128ul) != 0ul;

    /// <summary>
    /// WantsToRun owns bit 7 (value 128).
    /// </summary>
    private void SetWantsToRunDirty()
    {
        _dirtyMask |= 128ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 128ul;
        }
    }

    public bool WantsToRun
    {
        get => _wantsToRun != 0;
        set
        {
            if ((_wantsToRun != 0) != value)
            {
                // Normalises the bool to 0 or 1, which keeps the getter's nonzero test and this
                // comparison consistent.
                _wantsToRun = value ? (byte)1 : (byte)0;
                SetWantsToRunDirty();
            }
        }
    }

    /// <summary>
    /// An equal value skips the masks but still reaches WantsToRunNotifyChanged below.
    /// </summary>
    private void WantsToRun_SetFromApi(bool value, int id)
    {
        if ((_wantsToRun != 0) != value)
        {
            _wantsToRun = value ? (byte)1 : (byte)0;
            _dirtyMask |= 128ul;
            _apiMask |= 128ul;
        }
        WantsToRunNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WantsToRunNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).WantsToRunLastChanged = context.LastObservedTime;
        }
    }

    // ---- UseControllerRotationYaw ----

    private bool IsUseControllerRotationYawDirty() => (_dirtyMask & 256ul) != 0ul;

    /// <summary>
    /// UseControllerRotationYaw owns bit 8 (value 256).
    /// </summary>
    private void SetUseControllerRotationYawDirty()
    {
        _dirtyMask |= 256ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 256ul;
        }
    }

    public bool UseControllerRotationYaw
    {
        get => _useControllerRotationYaw != 0;
        set
        {
            if ((_useControllerRotationYaw != 0) != value)
            {
                _useControllerRotationYaw = value ? (byte)1 : (byte)0;
                SetUseControllerRotationYawDirty();
            }
        }
    }

    /// <summary>
    /// Sets dirty and API bits together, so the change reads as an API write even when
    /// AutoMarkApiOnWrite is off.
    /// </summary>
    private void UseControllerRotationYaw_SetFromApi(bool value, int id)
    {
        if ((_useControllerRotationYaw != 0) != value)
        {
            _useControllerRotationYaw = value ? (byte)1 : (byte)0;
            _dirtyMask |= 256ul;
            _apiMask |= 256ul;
        }
        UseControllerRotationYawNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void UseControllerRotationYawNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).UseControllerRotationYawLastChanged = context.LastObservedTime;
        }
    }

    // ---- UseRotationSpeedCurve ----

    private bool IsUseRotationSpeedCurveDirty() => (_dirtyMask & 512ul) != 0ul;

    /// <summary>
    /// UseRotationSpeedCurve owns bit 9 (value 512).
    /// </summary>
    private void SetUseRotationSpeedCurveDirty()
    {
        _dirtyMask |= 512ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 512ul;
        }
    }

    public bool UseRotationSpeedCurve
    {
        get => _useRotationSpeedCurve != 0;
        set
        {
            if ((_useRotationSpeedCurve != 0) != value)
            {
                _useRotationSpeedCurve = value ? (byte)1 : (byte)0;
                SetUseRotationSpeedCurveDirty();
            }
        }
    }

    /// <summary>
    /// Notification follows the change check, so the last-changed time advances on every API write,
    /// equal or not.
    /// </summary>
    private void UseRotationSpeedCurve_SetFromApi(bool value, int id)
    {
        if ((_useRotationSpeedCurve != 0) != value)
        {
            _useRotationSpeedCurve = value ? (byte)1 : (byte)0;
            _dirtyMask |= 512ul;
            _apiMask |= 512ul;
        }
        UseRotationSpeedCurveNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void UseRotationSpeedCurveNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).UseRotationSpeedCurveLastChanged = context.LastObservedTime;
        }
    }

    // ---- GameplayTags ----

    private bool IsGameplayTagsDirty() => (_dirtyMask & 1024ul) != 0ul;

    /// <summary>
    /// GameplayTags owns bit 10 (value 1024); every list mutator below funnels through this method.
    /// </summary>
    private void SetGameplayTagsDirty()
    {
        _dirtyMask |= 1024ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1024ul;
        }
    }

    /// <summary>
    /// Hands out a read-only view. Edits that must set the dirty bit go through the mutators below.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetGameplayTags() => _gameplayTags.AsReadOnly();

    public void SetGameplayTags(in NativeList<NativeString256> value)
    {
        // A list that is not yet created always counts as changed, so the first assignment
        // allocates even when value is empty; after that an equal list is a no-op.
        if (!_gameplayTags.IsCreated || !_gameplayTags.Equals(value))
        {
            // TryCreate runs before Assign so Assign never targets an unallocated list. It is
            // given a persistent allocator and the default log level.
            _gameplayTags.TryCreate(AllocatorKind.Persistent, default(NativeLogLevel));
            _gameplayTags.Assign(value);
            SetGameplayTagsDirty();
        }
    }

    public int GameplayTagsCount => _gameplayTags.Count;

    /// <summary>
    /// No bounds check here; the list's indexer decides what an out-of-range index does.
    /// </summary>
    public NativeString256 GetGameplayTags(int index) => _gameplayTags[index];

    public void SetGameplayTags(int index, in NativeString256 value)
    {
        // The dirty bit is set only when TrySet returns true; a false result leaves both masks
        // unchanged.
        if (_gameplayTags.TrySet(index, value))
        {
            SetGameplayTagsDirty();
        }
    }

    public bool ContainsGameplayTags(in NativeString256 value) => _gameplayTags.Contains(value);

    /// <summary>
    /// Add, Insert, RemoveAt and Clear mark dirty without comparing, e.g. clearing an already empty
    /// list still sets bit 10.
    /// </summary>
    public void AddGameplayTags(in NativeString256 value)
    {
        _gameplayTags.Add(value);
        SetGameplayTagsDirty();
    }

    public void InsertGameplayTags(int index, in NativeString256 value)
    {
        _gameplayTags.Insert(index, value);
        SetGameplayTagsDirty();
    }

    public NativeString256 RemoveAtGameplayTags(int index)
    {
        // The removed element is captured before the dirty bit is set and is then returned to the
        // caller.
        NativeString256 removed = _gameplayTags.RemoveAt(index);
        SetGameplayTagsDirty();
        return removed;
    }

    public void ClearGameplayTags()
    {
        _gameplayTags.Clear();
        SetGameplayTagsDirty();
    }

    private void GameplayTags_SetFromApi(NativeList<NativeString256> value, int id)
    {
        // Mirrors SetGameplayTags, with the same lazy allocation and equality check, but sets both
        // bits directly instead of consulting the context.
        if (!_gameplayTags.IsCreated || !_gameplayTags.Equals(value))
        {
            _gameplayTags.TryCreate(AllocatorKind.Persistent, default(NativeLogLevel));
            _gameplayTags.Assign(value);
            _dirtyMask |= 1024ul;
            _apiMask |= 1024ul;
        }
        // Runs even when the incoming list equals the stored one, so GameplayTagsLastChanged is
        // stamped on every API write.
        GameplayTagsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void GameplayTagsNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GameplayTagsLastChanged = context.LastObservedTime;
        }
    }

    // ---- AnimTags ----

    private bool IsAnimTagsDirty() => (_dirtyMask & 2048ul) != 0ul;

    /// <summary>
    /// AnimTags owns bit 11 (value 2048).
    /// </summary>
    private void SetAnimTagsDirty()
    {
        _dirtyMask |= 2048ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 2048ul;
        }
    }

    public NativeList<NativeString256>.ReadOnly GetAnimTags() => _animTags.AsReadOnly();

    public void SetAnimTags(in NativeList<NativeString256> value)
    {
        // First assignment allocates; later assignments compare with Equals and skip equal lists.
        if (!_animTags.IsCreated || !_animTags.Equals(value))
        {
            _animTags.TryCreate(AllocatorKind.Persistent, default(NativeLogLevel));
            _animTags.Assign(value);
            SetAnimTagsDirty();
        }
    }

    public int AnimTagsCount => _animTags.Count;

    public NativeString256 GetAnimTags(int index) => _animTags[index];

    public void SetAnimTags(int index, in NativeString256 value)
    {
        // Marks dirty only on a true result from TrySet.
        if (_animTags.TrySet(index, value))
        {
            SetAnimTagsDirty();
        }
    }

    public bool ContainsAnimTags(in NativeString256 value) => _animTags.Contains(value);

    public void AddAnimTags(in NativeString256 value)
    {
        _animTags.Add(value);
        SetAnimTagsDirty();
    }

    /// <summary>
    /// Insert marks dirty unconditionally once it returns.
    /// </summary>
    public void InsertAnimTags(int index, in NativeString256 value)
    {
        _animTags.Insert(index, value);
        SetAnimTagsDirty();
    }

    public NativeString256 RemoveAtAnimTags(int index)
    {
        NativeString256 removed = _animTags.RemoveAt(index);
        SetAnimTagsDirty();
        return removed;
    }

    public void ClearAnimTags()
    {
        _animTags.Clear();
        SetAnimTagsDirty();
    }

    /// <summary>
    /// Same flow as the GameplayTags API path, using bit 11.
    /// </summary>
    private void AnimTags_SetFromApi(NativeList<NativeString256> value, int id)
    {
        if (!_animTags.IsCreated || !_animTags.Equals(value))
        {
            _animTags.TryCreate(AllocatorKind.Persistent, default(NativeLogLevel));
            _animTags.Assign(value);
            _dirtyMask |= 2048ul;
            _apiMask |= 2048ul;
        }
        // Notifies even when nothing changed.
        AnimTagsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AnimTagsNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AnimTagsLastChanged = context.LastObservedTime;
        }
    }

    // ---- LastAnimTags ----

    private bool IsLastAnimTagsDirty() => (_dirtyMask & 4096ul) != 0ul;

    /// <summary>
    /// LastAnimTags owns bit 12 (value 4096).
    /// </summary>
    private void SetLastAnimTagsDirty()
    {
        _dirtyMask |= 4096ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 4096ul;
        }
    }

    public NativeList<NativeString256>.ReadOnly GetLastAnimTags() => _lastAnimTags.AsReadOnly();

    public void SetLastAnimTags(in NativeList<NativeString256> value)
    {
        // Uncreated or unequal lists are allocated if needed and overwritten; equal ones leave the
        // masks alone.
        if (!_lastAnimTags.IsCreated || !_lastAnimTags.Equals(value))
        {
            _lastAnimTags.TryCreate(AllocatorKind.Persistent, default(NativeLogLevel));
            _lastAnimTags.Assign(value);
            SetLastAnimTagsDirty();
        }
    }

    public int LastAnimTagsCount => _lastAnimTags.Count;

    public NativeString256 GetLastAnimTags(int index) => _lastAnimTags[index];

    public void SetLastAnimTags(int index, in NativeString256 value)
    {
        if (_lastAnimTags.TrySet(index, value))
        {
            SetLastAnimTagsDirty();
        }
    }

    public bool ContainsLastAnimTags(in NativeString256 value) => _lastAnimTags.Contains(value);

    /// <summary>
    /// Every mutation marks bit 12 dirty, without comparing old and new contents.
    /// </summary>
    public void AddLastAnimTags(in NativeString256 value)
    {
        _lastAnimTags.Add(value);
        SetLastAnimTagsDirty();
    }

    public void InsertLastAnimTags(int index, in NativeString256 value)
    {
        _lastAnimTags.Insert(index, value);
        SetLastAnimTagsDirty();
    }

    /// <summary>
    /// Returns the removed element after the dirty bit is set.
    /// </summary>
    public NativeString256 RemoveAtLastAnimTags(int index)
    {
        NativeString256 removed = _lastAnimTags.RemoveAt(index);
        SetLastAnimTagsDirty();
        return removed;
    }

    public void ClearLastAnimTags()
    {
        _lastAnimTags.Clear();
        SetLastAnimTagsDirty();
    }

    /// <summary>
    /// Takes the list by value and sets bit 12 in both masks directly.
    /// </summary>
    private void LastAnimTags_SetFromApi(NativeList<NativeString256> value, int id)
    {
        if (!_lastAnimTags.IsCreated || !_lastAnimTags.Equals(value))
        {
            _lastAnimTags.TryCreate(AllocatorKind.Persistent, default(NativeLogLevel));
            _lastAnimTags.Assign(value);
            _dirtyMask |= 4096ul;
            _apiMask |= 4096ul;
        }
        // Called after the change check, so LastAnimTagsLastChanged advances on every API write.
        LastAnimTagsNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void LastAnimTagsNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LastAnimTagsLastChanged = context.LastObservedTime;
        }
    }

    // ---- OrientRotationToMovement ----

    private bool IsOrientRotationToMovementDirty() => (_dirtyMask & 8192ul) != 0ul;

    /// <summary>
    /// OrientRotationToMovement owns bit 13 (value 8192).
    /// </summary>
    private void SetOrientRotationToMovementDirty()
    {
        _dirtyMask |= 8192ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 8192ul;
        }
    }

    public bool OrientRotationToMovement
    {
        get => _orientRotationToMovement != 0;
        set
        {
            if ((_orientRotationToMovement != 0) != value)
            {
                _orientRotationToMovement = value ? (byte)1 : (byte)0;
                SetOrientRotationToMovementDirty();
            }
        }
    }

    /// <summary>
    /// Same pattern as the other bool API setters: write and mark both bits only on change, then
    /// always notify.
    /// </summary>
    private void OrientRotationToMovement_SetFromApi(bool value, int id)
    {
        if ((_orientRotationToMovement != 0) != value)
        {
            _orientRotationToMovement = value ? (byte)1 : (byte)0;
            _dirtyMask |= 8192ul;
            _apiMask |= 8192ul;
        }
        OrientRotationToMovementNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void OrientRotationToMovementNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).OrientRotationToMovementLastChanged = context.LastObservedTime;
        }
    }

    // ---- UseControllerDesiredRotation ----

    private bool IsUseControllerDesiredRotationDirty() => (_dirtyMask & 16384ul) != 0ul;

    /// <summary>
    /// UseControllerDesiredRotation owns bit 14 (value 16384).
    /// </summary>
    private void SetUseControllerDesiredRotationDirty()
    {
        _dirtyMask |= 16384ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 16384ul;
        }
    }

    public bool UseControllerDesiredRotation
    {
        get => _useControllerDesiredRotation != 0;
        set
        {
            if ((_useControllerDesiredRotation != 0) != value)
            {
                _useControllerDesiredRotation = value ? (byte)1 : (byte)0;
                SetUseControllerDesiredRotationDirty();
            }
        }
    }

    /// <summary>
    /// The API bit is set directly here, independent of AutoMarkApiOnWrite.
    /// </summary>
    private void UseControllerDesiredRotation_SetFromApi(bool value, int id)
    {
        if ((_useControllerDesiredRotation != 0) != value)
        {
            _useControllerDesiredRotation = value ? (byte)1 : (byte)0;
            _dirtyMask |= 16384ul;
            _apiMask |= 16384ul;
        }
        UseControllerDesiredRotationNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void UseControllerDesiredRotationNotifyChanged(int id)
    {
        var context = ComponentWriteContext.Current;
        if (context.ConflictResolver is not null)
        {
            context.ConflictResolver.GetChangeComponent<ChangeComponent>(id).UseControllerDesiredRotationLastChanged = context.LastObservedTime;
        }
    }

    // ---- CurrentGait ----

    private bool IsCurrentGaitDirty() => (_dirtyMask & 32768ul) != 0ul;

    /// <summary>
    /// CurrentGait owns bit 15 (value 32768), the highest bit used in this struct.
    /// </summary>
    private void SetCurrentGaitDirty()
    {
        _dirtyMask |= 32768ul;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 32768ul;
        }
    }

    /// <summary>
    /// A fixed-size string value. Assigning identical text leaves the masks alone because the
    /// setter compares with Equals first.
    /// </summary>
    public NativeString256 CurrentGait
    {
        get => _currentGait;
        set
        {
            // Equals compares stored and incoming strings; only a difference leads to the write
            // and the dirty bit.
            if (!_currentGait.Equals(value))
            {
                _currentGait = value;
                SetCurrentGaitDirty();
            }
        }
    }
}
