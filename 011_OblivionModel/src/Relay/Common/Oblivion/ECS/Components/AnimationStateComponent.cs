/*
 * Holds part of an animation-state ECS component whose fields are kept in sync by recording each
 * change as a bit in two 64-bit masks. Each field owns one bit index, here 15 through 25, which
 * together cover 0x3FF8000. On a real change that bit is set in _dirtyMask, and in _apiMask either
 * every time (the _SetFromApi paths) or only when ComponentWriteContext.Current.AutoMarkApiOnWrite
 * is on (public setters and list mutators). Boolean fields are stored as a byte, and the tag and
 * sample collections are NativeList fields created with the persistent allocator. When the current
 * write context has a ConflictResolver, the _SetFromApi and NotifyChanged methods stamp the
 * field's LastChanged entry on the entity's ChangeComponent with LastObservedTime.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Interning;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Mapping;
using Friflo.Engine.ECS;
using NumericsVector2m = System.Numerics.Vector2;
using NumericsVector3m = System.Numerics.Vector3;
using NumericsVector4m = System.Numerics.Vector4;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AnimationStateComponent : INetworkedComponent, IReadyComponent, BraviLor.Api.ECS.Components.INativeInit
{
    /// <summary>
    /// Applies a gait value coming through the API path for entity id. Bit 15 is set in both masks
    /// only when the stored value differs, so writing the current value again leaves both masks
    /// alone.
    /// </summary>
    private void CurrentGait_SetFromApi(NativeString256 value, int id)
    {
        if (!_currentGait.Equals(value))
        {
            _currentGait = value;
            this._dirtyMask |= 1ul << 15;
            this._apiMask |= 1ul << 15;
        }
        // This runs outside the change check, so repeating the same value still refreshes
        // CurrentGaitLastChanged. With no ConflictResolver in the current context, no time is
        // recorded.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CurrentGaitLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Records a change time for CurrentGait without touching the value or either mask. It suits
    /// callers that altered the field some other way and only need the conflict timestamp moved
    /// forward. It does nothing when the context has no ConflictResolver.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CurrentGaitNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CurrentGaitLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Tests bit 16 of _dirtyMask. 1ul &lt;&lt; 16 is 0x10000, so a mask of 0x18000 reports true
    /// and a mask of 0x08000 reports false.
    /// </summary>
    private bool IsIsMovingDirty()
    {
        return (_dirtyMask & (1ul << 16)) != 0uL;
    }

    /// <summary>
    /// Marks bit 16 dirty without comparing or writing the value. The API bit follows the same
    /// AutoMarkApiOnWrite rule as the public setter.
    /// </summary>
    private void SetIsMovingDirty()
    {
        _dirtyMask |= 1ul << 16;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 16;
        }
    }

    /// <summary>
    /// Exposed as a bool but backed by a byte; any nonzero byte reads as true.
    /// </summary>
    public bool IsMoving
    {
        get
        {
            return _isMoving != 0;
        }
        set
        {
            // The comparison is done as bools, so setting true twice marks only once. Starting
            // from _isMoving 0 and an empty _dirtyMask, the first set stores 1 and makes the mask
            // 0x10000; the second finds no difference and changes nothing.
            if ((_isMoving != 0) != value)
            {
                _isMoving = (byte)(value ? 1 : 0);
                this._dirtyMask |= 1ul << 16;
                // Here the API bit depends on the context flag, unlike IsMoving_SetFromApi, which
                // sets it on every real change.
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    this._apiMask |= 1ul << 16;
                }
            }
        }
    }

    /// <summary>
    /// Same order as CurrentGait_SetFromApi, on bit 16: both masks are marked when the value
    /// changes, then IsMovingLastChanged is stamped whether or not it changed.
    /// </summary>
    private void IsMoving_SetFromApi(bool value, int id)
    {
        if ((_isMoving != 0) != value)
        {
            _isMoving = (byte)(value ? 1 : 0);
            this._dirtyMask |= 1ul << 16;
            this._apiMask |= 1ul << 16;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsMovingLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Timestamp-only notification for IsMoving; the value and both masks stay as they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsMovingNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsMovingLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 17 belongs to CanUseOrientationWarping. This check, the marker below and the property
    /// follow the same rules as the IsMoving members on bit 16.
    /// </summary>
    private bool IsCanUseOrientationWarpingDirty()
    {
        return (_dirtyMask & (1ul << 17)) != 0uL;
    }

    private void SetCanUseOrientationWarpingDirty()
    {
        _dirtyMask |= 1ul << 17;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 17;
        }
    }

    public bool CanUseOrientationWarping
    {
        get
        {
            return _canUseOrientationWarping != 0;
        }
        set
        {
            // A stored byte of 2 still reads as true. Setting true then writes nothing, because
            // the comparison is on the bool, not the raw byte.
            if ((_canUseOrientationWarping != 0) != value)
            {
                _canUseOrientationWarping = (byte)(value ? 1 : 0);
                this._dirtyMask |= 1ul << 17;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    this._apiMask |= 1ul << 17;
                }
            }
        }
    }

    /// <summary>
    /// API write for bit 17. When the value is unchanged, only the
    /// CanUseOrientationWarpingLastChanged timestamp is refreshed.
    /// </summary>
    private void CanUseOrientationWarping_SetFromApi(bool value, int id)
    {
        if ((_canUseOrientationWarping != 0) != value)
        {
            _canUseOrientationWarping = (byte)(value ? 1 : 0);
            this._dirtyMask |= 1ul << 17;
            this._apiMask |= 1ul << 17;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanUseOrientationWarpingLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CanUseOrientationWarpingNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanUseOrientationWarpingLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 18 tracks IsStartCompleted, using the same byte-backed bool pattern as the fields above.
    /// </summary>
    private bool IsIsStartCompletedDirty()
    {
        return (_dirtyMask & (1ul << 18)) != 0uL;
    }

    private void SetIsStartCompletedDirty()
    {
        _dirtyMask |= 1ul << 18;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 18;
        }
    }

    public bool IsStartCompleted
    {
        get
        {
            return _isStartCompleted != 0;
        }
        set
        {
            if ((_isStartCompleted != 0) != value)
            {
                _isStartCompleted = (byte)(value ? 1 : 0);
                this._dirtyMask |= 1ul << 18;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    this._apiMask |= 1ul << 18;
                }
            }
        }
    }

    /// <summary>
    /// API write for bit 18, in the same order: compare, mark both masks on change, then stamp
    /// IsStartCompletedLastChanged if a ConflictResolver exists.
    /// </summary>
    private void IsStartCompleted_SetFromApi(bool value, int id)
    {
        if ((_isStartCompleted != 0) != value)
        {
            _isStartCompleted = (byte)(value ? 1 : 0);
            this._dirtyMask |= 1ul << 18;
            this._apiMask |= 1ul << 18;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsStartCompletedLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsStartCompletedNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsStartCompletedLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 19 tracks CanFootLock. For example, after IsMoving and CanFootLock both go from false to
    /// true, _dirtyMask holds 0x10000 | 0x80000 = 0x90000.
    /// </summary>
    private bool IsCanFootLockDirty()
    {
        return (_dirtyMask & (1ul << 19)) != 0uL;
    }

    private void SetCanFootLockDirty()
    {
        _dirtyMask |= 1ul << 19;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 19;
        }
    }

    public bool CanFootLock
    {
        get
        {
            return _canFootLock != 0;
        }
        set
        {
            if ((_canFootLock != 0) != value)
            {
                _canFootLock = (byte)(value ? 1 : 0);
                this._dirtyMask |= 1ul << 19;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    this._apiMask |= 1ul << 19;
                }
            }
        }
    }

    /// <summary>
    /// API write for bit 19, followed by the CanFootLockLastChanged stamp, which is written even
    /// when nothing changed.
    /// </summary>
    private void CanFootLock_SetFromApi(bool value, int id)
    {
        if ((_canFootLock != 0) != value)
        {
            _canFootLock = (byte)(value ? 1 : 0);
            this._dirtyMask |= 1ul << 19;
            this._apiMask |= 1ul << 19;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanFootLockLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CanFootLockNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanFootLockLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 20 covers the whole AttackingTags list. A change to one element marks the entire list,
    /// and neither mask records which element changed.
    /// </summary>
    private bool IsAttackingTagsDirty()
    {
        return (_dirtyMask & (1ul << 20)) != 0uL;
    }

    private void SetAttackingTagsDirty()
    {
        _dirtyMask |= 1ul << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 20;
        }
    }

    /// <summary>
    /// Returns the list as a ReadOnly view. Writes that must be tracked go through the methods
    /// below, which set bit 20.
    /// </summary>
    public NativeList<NativeString256>.ReadOnly GetAttackingTags()
    {
        return _attackingTags.AsReadOnly();
    }

    /// <summary>
    /// Replaces the whole list. On first use the list is created with the persistent allocator, so
    /// the first call marks bit 20 even for an empty input. Later calls mark only when Equals
    /// reports a difference. IsCreated is checked first, so Equals only runs on a created list.
    /// </summary>
    public void SetAttackingTags(in NativeList<NativeString256> value)
    {
        if (!_attackingTags.IsCreated || !_attackingTags.Equals(value))
        {
            _attackingTags.TryCreate(AllocatorKind.Persistent);
            _attackingTags.Assign(value);
            this._dirtyMask |= 1ul << 20;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 20;
            }
        }
    }

    public int AttackingTagsCount => _attackingTags.Count;

    /// <summary>
    /// Reads by index. This method does no range check of its own; out-of-range behaviour is that
    /// of the NativeList indexer.
    /// </summary>
    public NativeString256 GetAttackingTags(int index)
    {
        return _attackingTags[index];
    }

    /// <summary>
    /// Bit 20 is marked only when TrySet returns true; a false result leaves both masks untouched.
    /// </summary>
    public void SetAttackingTags(int index, in NativeString256 value)
    {
        if (_attackingTags.TrySet(index, value))
        {
            this._dirtyMask |= 1ul << 20;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 20;
            }
        }
    }

    /// <summary>
    /// A pure lookup that changes no mask.
    /// </summary>
    public bool ContainsAttackingTags(in NativeString256 value)
    {
        return _attackingTags.Contains(value);
    }

    /// <summary>
    /// Add, Insert, RemoveAt and Clear mark bit 20 without comparing anything. Clearing a list that
    /// is already empty still sets the dirty bit.
    /// </summary>
    public void AddAttackingTags(in NativeString256 value)
    {
        _attackingTags.Add(value);
        this._dirtyMask |= 1ul << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 20;
        }
    }

    public void InsertAttackingTags(int index, in NativeString256 value)
    {
        _attackingTags.Insert(index, value);
        this._dirtyMask |= 1ul << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 20;
        }
    }

    /// <summary>
    /// The removed element is kept so it can be returned after the masks are updated.
    /// </summary>
    public NativeString256 RemoveAtAttackingTags(int index)
    {
        var value = _attackingTags.RemoveAt(index);
        this._dirtyMask |= 1ul << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 20;
        }
        return value;
    }

    public void ClearAttackingTags()
    {
        _attackingTags.Clear();
        this._dirtyMask |= 1ul << 20;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 20;
        }
    }

    /// <summary>
    /// API replacement of the whole list. It creates the list if needed, copies value in with
    /// Assign, and sets bit 20 in both masks on change. It then stamps AttackingTagsLastChanged
    /// whether or not the contents differed.
    /// </summary>
    private void AttackingTags_SetFromApi(NativeList<NativeString256> value, int id)
    {
        if (!_attackingTags.IsCreated || !_attackingTags.Equals(value))
        {
            _attackingTags.TryCreate(AllocatorKind.Persistent);
            _attackingTags.Assign(value);
            this._dirtyMask |= 1ul << 20;
            this._apiMask |= 1ul << 20;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AttackingTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Timestamp-only notification for AttackingTags; the list and both masks are left unchanged.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AttackingTagsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AttackingTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 21 tracks BlockingTags, with the same whole-list rules as AttackingTags on bit 20.
    /// </summary>
    private bool IsBlockingTagsDirty()
    {
        return (_dirtyMask & (1ul << 21)) != 0uL;
    }

    private void SetBlockingTagsDirty()
    {
        _dirtyMask |= 1ul << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 21;
        }
    }

    public NativeList<NativeString256>.ReadOnly GetBlockingTags()
    {
        return _blockingTags.AsReadOnly();
    }

    /// <summary>
    /// If the list already exists and Equals matches value, this call changes neither the list nor
    /// either mask.
    /// </summary>
    public void SetBlockingTags(in NativeList<NativeString256> value)
    {
        if (!_blockingTags.IsCreated || !_blockingTags.Equals(value))
        {
            _blockingTags.TryCreate(AllocatorKind.Persistent);
            _blockingTags.Assign(value);
            this._dirtyMask |= 1ul << 21;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 21;
            }
        }
    }

    public int BlockingTagsCount => _blockingTags.Count;

    public NativeString256 GetBlockingTags(int index)
    {
        return _blockingTags[index];
    }

    /// <summary>
    /// Bit 21 is marked only when TrySet returns true.
    /// </summary>
    public void SetBlockingTags(int index, in NativeString256 value)
    {
        if (_blockingTags.TrySet(index, value))
        {
            this._dirtyMask |= 1ul << 21;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 21;
            }
        }
    }

    public bool ContainsBlockingTags(in NativeString256 value)
    {
        return _blockingTags.Contains(value);
    }

    /// <summary>
    /// Marks bit 21 unconditionally, including when the same tag is already present; duplicates are
    /// not filtered here.
    /// </summary>
    public void AddBlockingTags(in NativeString256 value)
    {
        _blockingTags.Add(value);
        this._dirtyMask |= 1ul << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 21;
        }
    }

    public void InsertBlockingTags(int index, in NativeString256 value)
    {
        _blockingTags.Insert(index, value);
        this._dirtyMask |= 1ul << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 21;
        }
    }

    public NativeString256 RemoveAtBlockingTags(int index)
    {
        var value = _blockingTags.RemoveAt(index);
        this._dirtyMask |= 1ul << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 21;
        }
        return value;
    }

    public void ClearBlockingTags()
    {
        _blockingTags.Clear();
        this._dirtyMask |= 1ul << 21;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 21;
        }
    }

    /// <summary>
    /// API path for BlockingTags: both masks are marked on a real change, and
    /// BlockingTagsLastChanged is stamped afterwards regardless.
    /// </summary>
    private void BlockingTags_SetFromApi(NativeList<NativeString256> value, int id)
    {
        if (!_blockingTags.IsCreated || !_blockingTags.Equals(value))
        {
            _blockingTags.TryCreate(AllocatorKind.Persistent);
            _blockingTags.Assign(value);
            this._dirtyMask |= 1ul << 21;
            this._apiMask |= 1ul << 21;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BlockingTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Refreshes BlockingTagsLastChanged alone, for changes whose masks were already handled.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BlockingTagsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BlockingTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 22 tracks EquipUnequipTags, with the list rules described for bit 20.
    /// </summary>
    private bool IsEquipUnequipTagsDirty()
    {
        return (_dirtyMask & (1ul << 22)) != 0uL;
    }

    private void SetEquipUnequipTagsDirty()
    {
        _dirtyMask |= 1ul << 22;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 22;
        }
    }

    public NativeList<NativeString256>.ReadOnly GetEquipUnequipTags()
    {
        return _equipUnequipTags.AsReadOnly();
    }

    /// <summary>
    /// The first call on an uncreated list always creates it and marks bit 22; later calls mark
    /// only on a difference.
    /// </summary>
    public void SetEquipUnequipTags(in NativeList<NativeString256> value)
    {
        if (!_equipUnequipTags.IsCreated || !_equipUnequipTags.Equals(value))
        {
            _equipUnequipTags.TryCreate(AllocatorKind.Persistent);
            _equipUnequipTags.Assign(value);
            this._dirtyMask |= 1ul << 22;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 22;
            }
        }
    }

    public int EquipUnequipTagsCount => _equipUnequipTags.Count;

    public NativeString256 GetEquipUnequipTags(int index)
    {
        return _equipUnequipTags[index];
    }

    /// <summary>
    /// Element replacement marks bit 22 only on a true TrySet result.
    /// </summary>
    public void SetEquipUnequipTags(int index, in NativeString256 value)
    {
        if (_equipUnequipTags.TrySet(index, value))
        {
            this._dirtyMask |= 1ul << 22;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 22;
            }
        }
    }

    public bool ContainsEquipUnequipTags(in NativeString256 value)
    {
        return _equipUnequipTags.Contains(value);
    }

    public void AddEquipUnequipTags(in NativeString256 value)
    {
        _equipUnequipTags.Add(value);
        this._dirtyMask |= 1ul << 22;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 22;
        }
    }

    public void InsertEquipUnequipTags(int index, in NativeString256 value)
    {
        _equipUnequipTags.Insert(index, value);
        this._dirtyMask |= 1ul << 22;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 22;
        }
    }

    /// <summary>
    /// Returns the removed element after bit 22 is marked.
    /// </summary>
    public NativeString256 RemoveAtEquipUnequipTags(int index)
    {
        var value = _equipUnequipTags.RemoveAt(index);
        this._dirtyMask |= 1ul << 22;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 22;
        }
        return value;
    }

    /// <summary>
    /// Marks bit 22 even when the list was already empty.
    /// </summary>
    public void ClearEquipUnequipTags()
    {
        _equipUnequipTags.Clear();
        this._dirtyMask |= 1ul << 22;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 22;
        }
    }

    /// <summary>
    /// API path for EquipUnequipTags: masks change only on a real difference, while
    /// EquipUnequipTagsLastChanged is stamped every time a ConflictResolver is present.
    /// </summary>
    private void EquipUnequipTags_SetFromApi(NativeList<NativeString256> value, int id)
    {
        if (!_equipUnequipTags.IsCreated || !_equipUnequipTags.Equals(value))
        {
            _equipUnequipTags.TryCreate(AllocatorKind.Persistent);
            _equipUnequipTags.Assign(value);
            this._dirtyMask |= 1ul << 22;
            this._apiMask |= 1ul << 22;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EquipUnequipTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void EquipUnequipTagsNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).EquipUnequipTagsLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 23 tracks AttackingRequest, a byte-backed bool like IsMoving.
    /// </summary>
    private bool IsAttackingRequestDirty()
    {
        return (_dirtyMask & (1ul << 23)) != 0uL;
    }

    private void SetAttackingRequestDirty()
    {
        _dirtyMask |= 1ul << 23;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 23;
        }
    }

    public bool AttackingRequest
    {
        get
        {
            return _attackingRequest != 0;
        }
        set
        {
            if ((_attackingRequest != 0) != value)
            {
                _attackingRequest = (byte)(value ? 1 : 0);
                this._dirtyMask |= 1ul << 23;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    this._apiMask |= 1ul << 23;
                }
            }
        }
    }

    /// <summary>
    /// API write for bit 23; stamps AttackingRequestLastChanged even when the flag already had this
    /// value.
    /// </summary>
    private void AttackingRequest_SetFromApi(bool value, int id)
    {
        if ((_attackingRequest != 0) != value)
        {
            _attackingRequest = (byte)(value ? 1 : 0);
            this._dirtyMask |= 1ul << 23;
            this._apiMask |= 1ul << 23;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AttackingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AttackingRequestNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AttackingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 24 tracks CastingRequest; 1ul &lt;&lt; 24 is 0x1000000.
    /// </summary>
    private bool IsCastingRequestDirty()
    {
        return (_dirtyMask & (1ul << 24)) != 0uL;
    }

    private void SetCastingRequestDirty()
    {
        _dirtyMask |= 1ul << 24;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 24;
        }
    }

    public bool CastingRequest
    {
        get
        {
            return _castingRequest != 0;
        }
        set
        {
            if ((_castingRequest != 0) != value)
            {
                _castingRequest = (byte)(value ? 1 : 0);
                this._dirtyMask |= 1ul << 24;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    this._apiMask |= 1ul << 24;
                }
            }
        }
    }

    /// <summary>
    /// API write for bit 24, with the same compare, mark and stamp order as the other bool fields.
    /// </summary>
    private void CastingRequest_SetFromApi(bool value, int id)
    {
        if ((_castingRequest != 0) != value)
        {
            _castingRequest = (byte)(value ? 1 : 0);
            this._dirtyMask |= 1ul << 24;
            this._apiMask |= 1ul << 24;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CastingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CastingRequestNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CastingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 25, 0x2000000, tracks CastingRequestSamples, a list of SequencedSample values rather
    /// than strings. It is the highest bit used here.
    /// </summary>
    private bool IsCastingRequestSamplesDirty()
    {
        return (_dirtyMask & (1ul << 25)) != 0uL;
    }

    private void SetCastingRequestSamplesDirty()
    {
        _dirtyMask |= 1ul << 25;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 25;
        }
    }

    public NativeList<SequencedSample>.ReadOnly GetCastingRequestSamples()
    {
        return _castingRequestSamples.AsReadOnly();
    }

    /// <summary>
    /// Whole-list replacement for the samples. Equality is decided by the NativeList Equals, and
    /// the first call on an uncreated list always marks bit 25.
    /// </summary>
    public void SetCastingRequestSamples(in NativeList<SequencedSample> value)
    {
        if (!_castingRequestSamples.IsCreated || !_castingRequestSamples.Equals(value))
        {
            _castingRequestSamples.TryCreate(AllocatorKind.Persistent);
            _castingRequestSamples.Assign(value);
            this._dirtyMask |= 1ul << 25;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 25;
            }
        }
    }

    public int CastingRequestSamplesCount => _castingRequestSamples.Count;

    public SequencedSample GetCastingRequestSamples(int index)
    {
        return _castingRequestSamples[index];
    }

    /// <summary>
    /// Bit 25 is marked only when TrySet returns true.
    /// </summary>
    public void SetCastingRequestSamples(int index, in SequencedSample value)
    {
        if (_castingRequestSamples.TrySet(index, value))
        {
            this._dirtyMask |= 1ul << 25;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                this._apiMask |= 1ul << 25;
            }
        }
    }

    public bool ContainsCastingRequestSamples(in SequencedSample value)
    {
        return _castingRequestSamples.Contains(value);
    }

    /// <summary>
    /// Appending a sample always marks bit 25, with no check for an equal sample already in the
    /// list.
    /// </summary>
    public void AddCastingRequestSamples(in SequencedSample value)
    {
        _castingRequestSamples.Add(value);
        this._dirtyMask |= 1ul << 25;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            this._apiMask |= 1ul << 25;
        }
    }
}
