/*
 * Adds change-tracking accessors for one list, seven flags and six NativeString256 fields of the
 * animation state component, each tied to one bit, 25 through 38, of _dirtyMask and _apiMask.
 * Public setters and list methods write the data, set the field's dirty bit, and set the matching
 * api bit only when ComponentWriteContext.Current.AutoMarkApiOnWrite is on. The private
 * _SetFromApi methods write and set both bits on a change. When a conflict resolver is present,
 * they then store LastObservedTime in the field's LastChanged slot of the ChangeComponent picked
 * by id. The NotifyChanged methods do only that timestamp step.
 */
using System;
using System.ComponentModel;
using BraviLor.Api.Attributes;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Interning;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Native.Logging;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.LowLevel;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using System.Numerics;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;


[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Simple, false)]
[NativeComponent(false, false)]
public unsafe partial struct AnimationStateComponent : IOwnershipBased, IMappingContext<Entity>, INativeInit, INetworkedComponent, IReadyComponent, IComponent, INetSerializable, IDisposable, IInternedComponent
{
    #region CastingRequestSamples Accessor
    /// <summary>
    /// Insert an item into the CastingRequestSamples NativeList.
    /// </summary>
    /// <param name="index">Index to insert at.</param>
    /// <param name="value">Item to insert.</param>
    public void InsertCastingRequestSamples(int index, in SequencedSample value)
    {
        // The list is changed before the bits are set, so if Insert throws, both masks keep their
        // previous value. Unlike the scalar setters there is no comparison here: every insert
        // marks bit 25.
        _castingRequestSamples.Insert(index, value);
        // Bit 25 is shared by every CastingRequestSamples path: insert, remove, clear and the API
        // assignment all set it. Any list change therefore shows up as the same single flag.
        _dirtyMask |= 1ul << 25;
        // With AutoMarkApiOnWrite off, only _dirtyMask records the change, so the two masks can
        // disagree on bit 25 after a public list write.
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 25;
        }
    }

    /// <summary>
    /// Remove an item at index from the CastingRequestSamples NativeList, returning the removed item.
    /// </summary>
    /// <param name="index">Index to remove.</param>
    public SequencedSample RemoveAtCastingRequestSamples(int index)
    {
        // The removed element is captured before the masks are touched, so the caller gets the old
        // sample back. As with Insert, a RemoveAt that throws leaves both masks unchanged.
        var removed = _castingRequestSamples.RemoveAt(index);
        _dirtyMask |= 1ul << 25;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 25;
        }
        return removed;
    }

    /// <summary>
    /// Clear the CastingRequestSamples NativeList.
    /// </summary>
    public void ClearCastingRequestSamples()
    {
        // Clear marks bit 25 even when the list is already empty, so clearing an empty list still
        // flags the field dirty.
        _castingRequestSamples.Clear();
        _dirtyMask |= 1ul << 25;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 25;
        }
    }

    /// <summary>
    /// Applies a whole list arriving through the API path, with id choosing the change record.
    /// Because the condition short-circuits, Equals is only reached on a created list. An uncreated
    /// list is always created and assigned. The LastChanged stamp below is written whether or not
    /// the contents differed.
    /// </summary>
    private void CastingRequestSamples_SetFromApi(NativeList<SequencedSample> value, int id)
    {
        if (!_castingRequestSamples.IsCreated || !_castingRequestSamples.Equals(ref value))
        {
            // TryCreate with the persistent allocator runs ahead of Assign, so the target list has
            // storage when it was never created before the contents of value are assigned.
            _castingRequestSamples.TryCreate(AllocatorKind.Persistent);
            _castingRequestSamples.Assign(value);
            _dirtyMask |= 1ul << 25;
            // Here, unlike the public list methods, the api bit is set unconditionally, whatever
            // AutoMarkApiOnWrite says.
            _apiMask |= 1ul << 25;
        }
        // The timestamp step sits outside the change check, so passing an identical list still
        // refreshes CastingRequestSamplesLastChanged to LastObservedTime.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            // GetChangeComponent<ChangeComponent>(id) selects the change record for id, and its
            // CastingRequestSamplesLastChanged field receives the write context's
            // LastObservedTime.
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CastingRequestSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Records only the LastChanged time for id, leaving the list and both masks untouched. When no
    /// conflict resolver is set, the call does nothing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CastingRequestSamplesNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CastingRequestSamplesLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region RecoilingRequest Accessor
    /// <summary>
    /// Reports bit 26 of _dirtyMask. For example, with _dirtyMask equal to 0x4000000 (1ul &lt;&lt;
    /// 26), this returns true while the checks for bits 27 to 38 return false.
    /// </summary>
    private bool IsRecoilingRequestDirty()
    {
        return (_dirtyMask & (1ul << 26)) != 0;
    }

    /// <summary>
    /// Marks RecoilingRequest dirty without changing its value, so the field can be flagged even
    /// when it was not written. The api bit follows AutoMarkApiOnWrite, as in the setter.
    /// </summary>
    private void SetRecoilingRequestDirty()
    {
        _dirtyMask |= 1ul << 26;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 26;
        }
    }

    /// <summary>
    /// Gets or sets RecoilingRequest.
    /// </summary>
    public bool RecoilingRequest
    {
        // The flag is stored as a byte and any nonzero byte reads as true. The setters below only
        // ever write 0 or 1.
        get => _recoilingRequest != 0;
        set
        {
            // The decoded bool is compared, not the raw byte. Setting true while the byte holds
            // any nonzero value is therefore a no-op that leaves both masks alone.
            if ((_recoilingRequest != 0) != value)
            {
                // Normalising to 1 or 0 keeps the stored byte within those two values after every
                // setter write.
                _recoilingRequest = (byte)(value ? 1 : 0);
                _dirtyMask |= 1ul << 26;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 26;
                }
            }
        }
    }

    /// <summary>
    /// API-side write of the flag. On a change, bit 26 is set in both masks regardless of
    /// AutoMarkApiOnWrite. The conflict timestamp is stamped even when value equals the current
    /// flag.
    /// </summary>
    private void RecoilingRequest_SetFromApi(bool value, int id)
    {
        if ((_recoilingRequest != 0) != value)
        {
            _recoilingRequest = (byte)(value ? 1 : 0);
            _dirtyMask |= 1ul << 26;
            _apiMask |= 1ul << 26;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RecoilingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Performs only the timestamp half of RecoilingRequest_SetFromApi; the flag and both masks
    /// stay as they are.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void RecoilingRequestNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RecoilingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region DodgingRequest Accessor
    /// <summary>
    /// Bit 27 belongs to DodgingRequest. Every accessor in this region must use that same index, or
    /// the setter would flag one bit while this check reads another.
    /// </summary>
    private bool IsDodgingRequestDirty()
    {
        return (_dirtyMask & (1ul << 27)) != 0;
    }

    /// <summary>
    /// Same as SetRecoilingRequestDirty but for bit 27: it flags the field even when the value has
    /// not changed.
    /// </summary>
    private void SetDodgingRequestDirty()
    {
        _dirtyMask |= 1ul << 27;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 27;
        }
    }

    /// <summary>
    /// Gets or sets DodgingRequest.
    /// </summary>
    public bool DodgingRequest
    {
        get => _dodgingRequest != 0;
        set
        {
            // Writing the current value leaves bit 27 clear, so setting false on a false flag does
            // not make DodgingRequest dirty.
            if ((_dodgingRequest != 0) != value)
            {
                _dodgingRequest = (byte)(value ? 1 : 0);
                _dirtyMask |= 1ul << 27;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 27;
                }
            }
        }
    }

    /// <summary>
    /// The id selects which ChangeComponent receives DodgingRequestLastChanged, and it is ignored
    /// when no resolver is set.
    /// </summary>
    private void DodgingRequest_SetFromApi(bool value, int id)
    {
        if ((_dodgingRequest != 0) != value)
        {
            _dodgingRequest = (byte)(value ? 1 : 0);
            _dirtyMask |= 1ul << 27;
            _apiMask |= 1ul << 27;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DodgingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DodgingRequestNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DodgingRequestLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region AnimIsStaggered Accessor
    /// <summary>
    /// AnimIsStaggered uses bit 28, which is the mask value 0x10000000.
    /// </summary>
    private bool IsAnimIsStaggeredDirty()
    {
        return (_dirtyMask & (1ul << 28)) != 0;
    }

    private void SetAnimIsStaggeredDirty()
    {
        _dirtyMask |= 1ul << 28;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 28;
        }
    }

    /// <summary>
    /// Gets or sets AnimIsStaggered.
    /// </summary>
    public bool AnimIsStaggered
    {
        get => _animIsStaggered != 0;
        set
        {
            if ((_animIsStaggered != 0) != value)
            {
                _animIsStaggered = (byte)(value ? 1 : 0);
                _dirtyMask |= 1ul << 28;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 28;
                }
            }
        }
    }

    /// <summary>
    /// On a change, bit 28 is set in both masks here. The public setter sets the api bit only when
    /// AutoMarkApiOnWrite is on.
    /// </summary>
    private void AnimIsStaggered_SetFromApi(bool value, int id)
    {
        if ((_animIsStaggered != 0) != value)
        {
            _animIsStaggered = (byte)(value ? 1 : 0);
            _dirtyMask |= 1ul << 28;
            _apiMask |= 1ul << 28;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AnimIsStaggeredLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void AnimIsStaggeredNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AnimIsStaggeredLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region CanExitBlock Accessor
    /// <summary>
    /// CanExitBlock takes bit 29, the mask value 0x20000000.
    /// </summary>
    private bool IsCanExitBlockDirty()
    {
        return (_dirtyMask & (1ul << 29)) != 0;
    }

    private void SetCanExitBlockDirty()
    {
        _dirtyMask |= 1ul << 29;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 29;
        }
    }

    /// <summary>
    /// Gets or sets CanExitBlock.
    /// </summary>
    public bool CanExitBlock
    {
        get => _canExitBlock != 0;
        set
        {
            if ((_canExitBlock != 0) != value)
            {
                _canExitBlock = (byte)(value ? 1 : 0);
                _dirtyMask |= 1ul << 29;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 29;
                }
            }
        }
    }

    /// <summary>
    /// The same order applies as in the other API writers: the value and masks are handled first,
    /// then the CanExitBlockLastChanged stamp.
    /// </summary>
    private void CanExitBlock_SetFromApi(bool value, int id)
    {
        if ((_canExitBlock != 0) != value)
        {
            _canExitBlock = (byte)(value ? 1 : 0);
            _dirtyMask |= 1ul << 29;
            _apiMask |= 1ul << 29;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanExitBlockLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CanExitBlockNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanExitBlockLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region CanExitAttack Accessor
    /// <summary>
    /// CanExitAttack takes bit 30; 1ul &lt;&lt; 30 is 0x40000000.
    /// </summary>
    private bool IsCanExitAttackDirty()
    {
        return (_dirtyMask & (1ul << 30)) != 0;
    }

    private void SetCanExitAttackDirty()
    {
        _dirtyMask |= 1ul << 30;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 30;
        }
    }

    /// <summary>
    /// Gets or sets CanExitAttack.
    /// </summary>
    public bool CanExitAttack
    {
        get => _canExitAttack != 0;
        set
        {
            if ((_canExitAttack != 0) != value)
            {
                _canExitAttack = (byte)(value ? 1 : 0);
                _dirtyMask |= 1ul << 30;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 30;
                }
            }
        }
    }

    /// <summary>
    /// A changed value sets bit 30 in both masks. An unchanged one still gets its
    /// CanExitAttackLastChanged stamp when a resolver exists.
    /// </summary>
    private void CanExitAttack_SetFromApi(bool value, int id)
    {
        if ((_canExitAttack != 0) != value)
        {
            _canExitAttack = (byte)(value ? 1 : 0);
            _dirtyMask |= 1ul << 30;
            _apiMask |= 1ul << 30;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanExitAttackLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CanExitAttackNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CanExitAttackLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region IsUsingFullBody Accessor
    /// <summary>
    /// IsUsingFullBody is on bit 31, the mask value 0x80000000, the last bit below 32.
    /// </summary>
    private bool IsIsUsingFullBodyDirty()
    {
        return (_dirtyMask & (1ul << 31)) != 0;
    }

    private void SetIsUsingFullBodyDirty()
    {
        _dirtyMask |= 1ul << 31;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 31;
        }
    }

    /// <summary>
    /// Gets or sets IsUsingFullBody.
    /// </summary>
    public bool IsUsingFullBody
    {
        get => _isUsingFullBody != 0;
        set
        {
            if ((_isUsingFullBody != 0) != value)
            {
                _isUsingFullBody = (byte)(value ? 1 : 0);
                _dirtyMask |= 1ul << 31;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 31;
                }
            }
        }
    }

    private void IsUsingFullBody_SetFromApi(bool value, int id)
    {
        if ((_isUsingFullBody != 0) != value)
        {
            _isUsingFullBody = (byte)(value ? 1 : 0);
            _dirtyMask |= 1ul << 31;
            _apiMask |= 1ul << 31;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsUsingFullBodyLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void IsUsingFullBodyNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).IsUsingFullBodyLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region ForceExitEquip Accessor
    /// <summary>
    /// ForceExitEquip is the first field in this file above bit 31. The test 1ul &lt;&lt; 32 gives
    /// 0x100000000.
    /// </summary>
    private bool IsForceExitEquipDirty()
    {
        // The shift uses a ulong literal on purpose. C# masks an int shift count to five bits, so
        // 1 << 32 on an int would equal 1 and collide with bit 0.
        return (_dirtyMask & (1ul << 32)) != 0;
    }

    private void SetForceExitEquipDirty()
    {
        _dirtyMask |= 1ul << 32;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 32;
        }
    }

    /// <summary>
    /// Gets or sets ForceExitEquip.
    /// </summary>
    public bool ForceExitEquip
    {
        get => _forceExitEquip != 0;
        set
        {
            if ((_forceExitEquip != 0) != value)
            {
                _forceExitEquip = (byte)(value ? 1 : 0);
                _dirtyMask |= 1ul << 32;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 32;
                }
            }
        }
    }

    /// <summary>
    /// On a change, bit 32 is set in both masks, and the ForceExitEquipLastChanged stamp follows
    /// whenever a conflict resolver is present.
    /// </summary>
    private void ForceExitEquip_SetFromApi(bool value, int id)
    {
        if ((_forceExitEquip != 0) != value)
        {
            _forceExitEquip = (byte)(value ? 1 : 0);
            _dirtyMask |= 1ul << 32;
            _apiMask |= 1ul << 32;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ForceExitEquipLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ForceExitEquipNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ForceExitEquipLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion     

    #region SpellCastAnimLayerClassName Accessor
    /// <summary>
    /// SpellCastAnimLayerClassName uses bit 33. The six layer-name fields occupy bits 33 through 38
    /// in sequence.
    /// </summary>
    private bool IsSpellCastAnimLayerClassNameDirty()
    {
        return (_dirtyMask & (1ul << 33)) != 0;
    }

    private void SetSpellCastAnimLayerClassNameDirty()
    {
        _dirtyMask |= 1ul << 33;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 33;
        }
    }

    /// <summary>
    /// Unlike the flags, the layer-name properties compare with NativeString256.Equals, so
    /// assigning an equal name does not set bit 33.
    /// </summary>
    public NativeString256 SpellCastAnimLayerClassName
    {
        get => _spellCastAnimLayerClassName;
        set
        {
            if (!_spellCastAnimLayerClassName.Equals(value))
            {
                _spellCastAnimLayerClassName = value;
                _dirtyMask |= 1ul << 33;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 33;
                }
            }
        }
    }

    /// <summary>
    /// Same contract as the flag API writers, for a NativeString256: the change is checked via
    /// Equals, bit 33 is set in both masks on a change, and then the conflict timestamp is written.
    /// </summary>
    private void SpellCastAnimLayerClassName_SetFromApi(NativeString256 value, int id)
    {
        if (!_spellCastAnimLayerClassName.Equals(value))
        {
            _spellCastAnimLayerClassName = value;
            _dirtyMask |= 1ul << 33;
            _apiMask |= 1ul << 33;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SpellCastAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Stamps SpellCastAnimLayerClassNameLastChanged for id only; the string and the masks stay
    /// untouched.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SpellCastAnimLayerClassNameNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SpellCastAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region BlockAnimLayerClassName Accessor
    /// <summary>
    /// BlockAnimLayerClassName takes bit 34, the mask value 0x400000000.
    /// </summary>
    private bool IsBlockAnimLayerClassNameDirty()
    {
        return (_dirtyMask & (1ul << 34)) != 0;
    }

    private void SetBlockAnimLayerClassNameDirty()
    {
        _dirtyMask |= 1ul << 34;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 34;
        }
    }

    public NativeString256 BlockAnimLayerClassName
    {
        get => _blockAnimLayerClassName;
        set
        {
            if (!_blockAnimLayerClassName.Equals(value))
            {
                _blockAnimLayerClassName = value;
                _dirtyMask |= 1ul << 34;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 34;
                }
            }
        }
    }

    private void BlockAnimLayerClassName_SetFromApi(NativeString256 value, int id)
    {
        if (!_blockAnimLayerClassName.Equals(value))
        {
            _blockAnimLayerClassName = value;
            _dirtyMask |= 1ul << 34;
            _apiMask |= 1ul << 34;
        }
        // The stamp is written even when the name is unchanged, so a repeated API write still
        // moves BlockAnimLayerClassNameLastChanged to LastObservedTime.
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BlockAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void BlockAnimLayerClassNameNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).BlockAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region RecoilAnimLayerClassName Accessor
    /// <summary>
    /// RecoilAnimLayerClassName takes bit 35, the mask value 0x800000000.
    /// </summary>
    private bool IsRecoilAnimLayerClassNameDirty()
    {
        return (_dirtyMask & (1ul << 35)) != 0;
    }

    private void SetRecoilAnimLayerClassNameDirty()
    {
        _dirtyMask |= 1ul << 35;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 35;
        }
    }

    public NativeString256 RecoilAnimLayerClassName
    {
        get => _recoilAnimLayerClassName;
        set
        {
            if (!_recoilAnimLayerClassName.Equals(value))
            {
                _recoilAnimLayerClassName = value;
                _dirtyMask |= 1ul << 35;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 35;
                }
            }
        }
    }

    private void RecoilAnimLayerClassName_SetFromApi(NativeString256 value, int id)
    {
        if (!_recoilAnimLayerClassName.Equals(value))
        {
            _recoilAnimLayerClassName = value;
            _dirtyMask |= 1ul << 35;
            _apiMask |= 1ul << 35;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RecoilAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Records RecoilAnimLayerClassNameLastChanged alone; with a null resolver the call has no
    /// effect.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void RecoilAnimLayerClassNameNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RecoilAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region StaggerAnimLayerClassName Accessor
    /// <summary>
    /// StaggerAnimLayerClassName takes bit 36, the mask value 0x1000000000.
    /// </summary>
    private bool IsStaggerAnimLayerClassNameDirty()
    {
        return (_dirtyMask & (1ul << 36)) != 0;
    }

    private void SetStaggerAnimLayerClassNameDirty()
    {
        _dirtyMask |= 1ul << 36;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 36;
        }
    }

    public NativeString256 StaggerAnimLayerClassName
    {
        get => _staggerAnimLayerClassName;
        set
        {
            // Only a differing name writes the field and sets bit 36. Public writers get the api
            // bit only through AutoMarkApiOnWrite.
            if (!_staggerAnimLayerClassName.Equals(value))
            {
                _staggerAnimLayerClassName = value;
                _dirtyMask |= 1ul << 36;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 36;
                }
            }
        }
    }

    private void StaggerAnimLayerClassName_SetFromApi(NativeString256 value, int id)
    {
        if (!_staggerAnimLayerClassName.Equals(value))
        {
            _staggerAnimLayerClassName = value;
            _dirtyMask |= 1ul << 36;
            _apiMask |= 1ul << 36;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StaggerAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void StaggerAnimLayerClassNameNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StaggerAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region DodgeAnimLayerClassName Accessor
    /// <summary>
    /// DodgeAnimLayerClassName takes bit 37, the mask value 0x2000000000.
    /// </summary>
    private bool IsDodgeAnimLayerClassNameDirty()
    {
        return (_dirtyMask & (1ul << 37)) != 0;
    }

    private void SetDodgeAnimLayerClassNameDirty()
    {
        _dirtyMask |= 1ul << 37;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 37;
        }
    }

    public NativeString256 DodgeAnimLayerClassName
    {
        get => _dodgeAnimLayerClassName;
        set
        {
            if (!_dodgeAnimLayerClassName.Equals(value))
            {
                _dodgeAnimLayerClassName = value;
                _dirtyMask |= 1ul << 37;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 37;
                }
            }
        }
    }

    /// <summary>
    /// An API write of the dodge layer name sets bit 37 in both masks when it differs. It always
    /// refreshes DodgeAnimLayerClassNameLastChanged while a resolver is active.
    /// </summary>
    private void DodgeAnimLayerClassName_SetFromApi(NativeString256 value, int id)
    {
        if (!_dodgeAnimLayerClassName.Equals(value))
        {
            _dodgeAnimLayerClassName = value;
            _dirtyMask |= 1ul << 37;
            _apiMask |= 1ul << 37;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DodgeAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void DodgeAnimLayerClassNameNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DodgeAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion

    #region GetUpAnimLayerClassName Accessor
    /// <summary>
    /// GetUpAnimLayerClassName uses bit 38, the highest bit used in this file; nothing here touches
    /// bits 39 to 63.
    /// </summary>
    private bool IsGetUpAnimLayerClassNameDirty()
    {
        return (_dirtyMask & (1ul << 38)) != 0;
    }

    private void SetGetUpAnimLayerClassNameDirty()
    {
        _dirtyMask |= 1ul << 38;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1ul << 38;
        }
    }

    public NativeString256 GetUpAnimLayerClassName
    {
        get => _getUpAnimLayerClassName;
        set
        {
            if (!_getUpAnimLayerClassName.Equals(value))
            {
                _getUpAnimLayerClassName = value;
                _dirtyMask |= 1ul << 38;
                if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                {
                    _apiMask |= 1ul << 38;
                }
            }
        }
    }

    /// <summary>
    /// Applies an API-side get-up layer name. On a change it writes the field and sets bit 38 in
    /// both masks, then stamps GetUpAnimLayerClassNameLastChanged for id when a resolver is set.
    /// </summary>
    private void GetUpAnimLayerClassName_SetFromApi(NativeString256 value, int id)
    {
        if (!_getUpAnimLayerClassName.Equals(value))
        {
            _getUpAnimLayerClassName = value;
            _dirtyMask |= 1ul << 38;
            _apiMask |= 1ul << 38;
        }
        if (ComponentWriteContext.Current.ConflictResolver != null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).GetUpAnimLayerClassNameLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }
    #endregion
}
