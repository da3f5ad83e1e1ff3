/*
 * Each tracked field of the movement component owns one bit of the 64-bit _dirtyMask and the same
 * bit of _apiMask, from bit 26 for CombatLeanVertical up to bit 33 for SampleTime in the members
 * here. A plain property write sets the dirty bit, and sets the API bit only when the ambient
 * ComponentWriteContext has AutoMarkApiOnWrite on. The _SetFromApi path always sets both bits and
 * then stamps the field's last-change time in the context's conflict resolver. Serialize and
 * Deserialize move all 34 fields in one fixed order with fixed encodings. ReadDeltaTracking reads
 * a bit mask followed by only the flagged fields, in that same order and encoding, and applies a
 * value only when the context's last observed time is not older than the field's stamped change
 * time.
 */
using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

// The pieces of the generated component that no other piece holds: the accessors from CombatLeanVertical's API
// setter on, the API flags, the full serialization and the tracked delta read.
public partial struct AnimationMovementComponent
{

    /// <summary>
    /// API write for CombatLeanVertical, whose bit is 26 (1UL &lt;&lt; 26 = 67108864). Unlike the
    /// property setter it sets the dirty and API bits without consulting AutoMarkApiOnWrite. It
    /// also calls the notifier even when UnchangedHalf reports the value as unchanged, so every API
    /// write refreshes the change time, including one that leaves state and masks as they were.
    /// </summary>
    private void CombatLeanVertical_SetFromApi(float value, int id)
    {
        if (!(Quantization.UnchangedHalf(_combatLeanVertical, value)))
        {
            _combatLeanVertical = value;
            _dirtyMask |= 67108864UL;
            _apiMask |= 67108864UL;
        }
        // This call sits outside the if on purpose. Moving it inside would leave an old change
        // time in place after an API write of an equal value, and a later ReadDeltaTracking could
        // then overwrite that field with data observed before the write.
        CombatLeanVerticalNotifyChanged(id);
    }

    /// <summary>
    /// Writes the context's LastObservedTime into CombatLeanVerticalLastChanged of the change
    /// component for entity id. When the current context has no ConflictResolver this does nothing,
    /// and ReadDeltaTracking then compares against 0 for this field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CombatLeanVerticalNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CombatLeanVerticalLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 27 (1UL &lt;&lt; 27 = 134217728) is CombatLeanHorizontal's slot in _dirtyMask and
    /// _apiMask, and the same bit flags it in the delta mask ReadDeltaTracking reads.
    /// </summary>
    private bool IsCombatLeanHorizontalDirty() => (_dirtyMask & 134217728UL) != 0UL;

    /// <summary>
    /// The dirty bit is set every time, but the API bit only when the current context asks for it.
    /// The same assignment therefore counts as an API change or not depending on the
    /// ComponentWriteContext it runs under.
    /// </summary>
    private void SetCombatLeanHorizontalDirty()
    {
        _dirtyMask |= 134217728UL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 134217728UL;
        }
    }

    /// <summary>
    /// The getter returns the stored float as it was assigned, at full precision, even though
    /// Serialize sends it as a half. The setter drops writes that UnchangedHalf reports as
    /// unchanged, so no mask bit is set for them.
    /// </summary>
    public float CombatLeanHorizontal
    {
        get
        {
            return _combatLeanHorizontal;
        }
        set
        {
            if (!(Quantization.UnchangedHalf(_combatLeanHorizontal, value)))
            {
                _combatLeanHorizontal = value;
                SetCombatLeanHorizontalDirty();
            }
        }
    }

    private void CombatLeanHorizontal_SetFromApi(float value, int id)
    {
        if (!(Quantization.UnchangedHalf(_combatLeanHorizontal, value)))
        {
            _combatLeanHorizontal = value;
            _dirtyMask |= 134217728UL;
            _apiMask |= 134217728UL;
        }
        CombatLeanHorizontalNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void CombatLeanHorizontalNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).CombatLeanHorizontalLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 28 (268435456) covers the whole StrideDirection Vector3. A flagged delta carries all
    /// three components at once through ReadHalfVector3.
    /// </summary>
    private bool IsStrideDirectionDirty() => (_dirtyMask & 268435456UL) != 0UL;

    private void SetStrideDirectionDirty()
    {
        _dirtyMask |= 268435456UL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 268435456UL;
        }
    }

    /// <summary>
    /// One UnchangedHalf check compares the whole vector against the stored one, and a single dirty
    /// bit records the result.
    /// </summary>
    public System.Numerics.Vector3 StrideDirection
    {
        get
        {
            return _strideDirection;
        }
        set
        {
            if (!(Quantization.UnchangedHalf(_strideDirection, value)))
            {
                _strideDirection = value;
                SetStrideDirectionDirty();
            }
        }
    }

    private void StrideDirection_SetFromApi(System.Numerics.Vector3 value, int id)
    {
        if (!(Quantization.UnchangedHalf(_strideDirection, value)))
        {
            _strideDirection = value;
            _dirtyMask |= 268435456UL;
            _apiMask |= 268435456UL;
        }
        StrideDirectionNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void StrideDirectionNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StrideDirectionLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 29 (1UL &lt;&lt; 29 = 536870912) belongs to StandingLocomotionPlayRate.
    /// </summary>
    private bool IsStandingLocomotionPlayRateDirty() => (_dirtyMask & 536870912UL) != 0UL;

    private void SetStandingLocomotionPlayRateDirty()
    {
        _dirtyMask |= 536870912UL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 536870912UL;
        }
    }

    public float StandingLocomotionPlayRate
    {
        get
        {
            return _standingLocomotionPlayRate;
        }
        set
        {
            if (!(Quantization.UnchangedHalf(_standingLocomotionPlayRate, value)))
            {
                _standingLocomotionPlayRate = value;
                SetStandingLocomotionPlayRateDirty();
            }
        }
    }

    /// <summary>
    /// Follows the same pattern as CombatLeanVertical_SetFromApi: both bits are set on a real
    /// change, and the change time is stamped either way.
    /// </summary>
    private void StandingLocomotionPlayRate_SetFromApi(float value, int id)
    {
        if (!(Quantization.UnchangedHalf(_standingLocomotionPlayRate, value)))
        {
            _standingLocomotionPlayRate = value;
            _dirtyMask |= 536870912UL;
            _apiMask |= 536870912UL;
        }
        StandingLocomotionPlayRateNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void StandingLocomotionPlayRateNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StandingLocomotionPlayRateLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 30 (1073741824) belongs to StandingLocomotionSpeed.
    /// </summary>
    private bool IsStandingLocomotionSpeedDirty() => (_dirtyMask & 1073741824UL) != 0UL;

    private void SetStandingLocomotionSpeedDirty()
    {
        _dirtyMask |= 1073741824UL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 1073741824UL;
        }
    }

    public float StandingLocomotionSpeed
    {
        get
        {
            return _standingLocomotionSpeed;
        }
        set
        {
            if (!(Quantization.UnchangedHalf(_standingLocomotionSpeed, value)))
            {
                _standingLocomotionSpeed = value;
                SetStandingLocomotionSpeedDirty();
            }
        }
    }

    private void StandingLocomotionSpeed_SetFromApi(float value, int id)
    {
        if (!(Quantization.UnchangedHalf(_standingLocomotionSpeed, value)))
        {
            _standingLocomotionSpeed = value;
            _dirtyMask |= 1073741824UL;
            _apiMask |= 1073741824UL;
        }
        StandingLocomotionSpeedNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void StandingLocomotionSpeedNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).StandingLocomotionSpeedLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 31 (2147483648) belongs to SneakingLocomotionPlayRate. The UL suffix keeps this constant
    /// an unsigned 64-bit value in the ulong masks.
    /// </summary>
    private bool IsSneakingLocomotionPlayRateDirty() => (_dirtyMask & 2147483648UL) != 0UL;

    private void SetSneakingLocomotionPlayRateDirty()
    {
        _dirtyMask |= 2147483648UL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 2147483648UL;
        }
    }

    public float SneakingLocomotionPlayRate
    {
        get
        {
            return _sneakingLocomotionPlayRate;
        }
        set
        {
            if (!(Quantization.UnchangedHalf(_sneakingLocomotionPlayRate, value)))
            {
                _sneakingLocomotionPlayRate = value;
                SetSneakingLocomotionPlayRateDirty();
            }
        }
    }

    private void SneakingLocomotionPlayRate_SetFromApi(float value, int id)
    {
        if (!(Quantization.UnchangedHalf(_sneakingLocomotionPlayRate, value)))
        {
            _sneakingLocomotionPlayRate = value;
            _dirtyMask |= 2147483648UL;
            _apiMask |= 2147483648UL;
        }
        SneakingLocomotionPlayRateNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SneakingLocomotionPlayRateNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionPlayRateLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 32 (1UL &lt;&lt; 32 = 4294967296) belongs to SneakingLocomotionSpeed. It is the first
    /// bit past 32 bits, so the masks must stay ulong for this field and SampleTime to be tracked.
    /// </summary>
    private bool IsSneakingLocomotionSpeedDirty() => (_dirtyMask & 4294967296UL) != 0UL;

    private void SetSneakingLocomotionSpeedDirty()
    {
        _dirtyMask |= 4294967296UL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 4294967296UL;
        }
    }

    public float SneakingLocomotionSpeed
    {
        get
        {
            return _sneakingLocomotionSpeed;
        }
        set
        {
            if (!(Quantization.UnchangedHalf(_sneakingLocomotionSpeed, value)))
            {
                _sneakingLocomotionSpeed = value;
                SetSneakingLocomotionSpeedDirty();
            }
        }
    }

    private void SneakingLocomotionSpeed_SetFromApi(float value, int id)
    {
        if (!(Quantization.UnchangedHalf(_sneakingLocomotionSpeed, value)))
        {
            _sneakingLocomotionSpeed = value;
            _dirtyMask |= 4294967296UL;
            _apiMask |= 4294967296UL;
        }
        SneakingLocomotionSpeedNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SneakingLocomotionSpeedNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionSpeedLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Bit 33 (8589934592) belongs to SampleTime and is the highest tracked bit.
    /// MarkAllChangedFromApi's constant, 17179869183, equals 2^34 − 1, which is exactly bits 0 to
    /// 33.
    /// </summary>
    private bool IsSampleTimeDirty() => (_dirtyMask & 8589934592UL) != 0UL;

    private void SetSampleTimeDirty()
    {
        _dirtyMask |= 8589934592UL;
        if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
        {
            _apiMask |= 8589934592UL;
        }
    }

    /// <summary>
    /// SampleTime is an integer, so it is compared with exact equality rather than UnchangedHalf.
    /// Any difference, even 1, marks it dirty.
    /// </summary>
    public uint SampleTime
    {
        get
        {
            return _sampleTime;
        }
        set
        {
            if (!(_sampleTime == value))
            {
                _sampleTime = value;
                SetSampleTimeDirty();
            }
        }
    }

    /// <summary>
    /// An API write of an equal SampleTime leaves both masks alone but still stamps
    /// SampleTimeLastChanged.
    /// </summary>
    private void SampleTime_SetFromApi(uint value, int id)
    {
        if (!(_sampleTime == value))
        {
            _sampleTime = value;
            _dirtyMask |= 8589934592UL;
            _apiMask |= 8589934592UL;
        }
        SampleTimeNotifyChanged(id);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void SampleTimeNotifyChanged(int id)
    {
        if (ComponentWriteContext.Current.ConflictResolver is not null)
        {
            ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged = ComponentWriteContext.Current.LastObservedTime;
        }
    }

    /// <summary>
    /// Zeroes every API bit and leaves _dirtyMask alone. Fields that were changed stay dirty but no
    /// longer report as changed from the API.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag()
    {
        _apiMask = 0UL;
    }

    /// <summary>
    /// field is a bit index in the same numbering the masks use. For example, 33 clears only
    /// SampleTime's API bit (8589934592), and 27 clears only CombatLeanHorizontal's bit
    /// (134217728).
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ClearApiFlag(int field)
    {
        _apiMask &= ~(1UL << field);
    }

    /// <summary>
    /// True while any API bit is set, whichever field it belongs to.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public readonly bool ChangedFromApi => _apiMask != 0UL;

    /// <summary>
    /// Replaces the API mask with a copy of the dirty mask, so API bits on fields that are not
    /// dirty are dropped. For example, a dirty mask holding StrideDirection and SampleTime,
    /// 268435456 | 8589934592 = 8858370048, leaves _apiMask at exactly 8858370048.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkChangedFromApi()
    {
        _apiMask = _dirtyMask;
    }

    /// <summary>
    /// Sets all 34 tracked API bits, 0 to 33, whether or not those fields are dirty.
    /// </summary>
    [MethodImpl(MethodImplOptions.AggressiveInlining)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void MarkAllChangedFromApi()
    {
        _apiMask = 17179869183UL;
    }

    /// <summary>
    /// Writes all 34 fields in bit order with no mask in front, each in the encoding that
    /// ReadDeltaTracking expects for its bit. Deserialize reads them back in the same order.
    /// Reordering a line, or changing a range or bit count on one side only, misaligns every field
    /// that follows it.
    /// </summary>
    public void Serialize(NetDataWriter writer)
    {
        // Both rotations are written as 16-bit angles. Deserialize and ReadDeltaTracking read them
        // with the same bit count of 16.
        Quantization.WriteAngle(writer, _actorRotation, 16);
        Quantization.WriteAngle(writer, _controlRotation, 16);
        // WriteHalf is chosen by the field's type. DirectionalAxis comes back as a Vector2, and
        // the vector fields such as ControlInputVector as Vector3, so each read must use the
        // matching half reader.
        Quantization.WriteHalf(writer, _directionalAxis);
        Quantization.WriteHalf(writer, _directionalAxisLength);
        Quantization.WriteHalf(writer, _controlInputVector);
        Quantization.WriteHalf(writer, _lastControlInputVector);
        Quantization.WriteHalf(writer, _turnInPlaceAngleThreshold);
        Quantization.WriteHalf(writer, _actorForwardPoseOffset);
        // LookAtPoint is written against the range −1048576 to 1048576 with 24 bits. The reads in
        // Deserialize and ReadDeltaTracking repeat the same range and bit count.
        Quantization.Write(writer, _lookAtPoint, -1048576f, 1048576f, 24);
        Quantization.WriteHalf(writer, _yawRotationDelta);
        Quantization.WriteHalf(writer, _rotationRate);
        Quantization.WriteHalf(writer, _analogInputModifier);
        Quantization.WriteHalf(writer, _velocity);
        Quantization.WriteHalf(writer, _acceleration);
        Quantization.WriteHalf(writer, _currentOrientationAngle);
        // The two pose alphas are written against the range 0 to 1 with 8 bits each. The reads use
        // ReadFloat with the same range and bits.
        Quantization.Write(writer, _startPoseAlpha, 0f, 1f, 8);
        Quantization.Write(writer, _leanPoseAlpha, 0f, 1f, 8);
        Quantization.WriteHalf(writer, _leanVertical);
        Quantization.WriteHalf(writer, _leanHorizontal);
        Quantization.WriteHalf(writer, _upperBodyAngle);
        Quantization.WriteHalf(writer, _horizontalSpeed);
        Quantization.WriteHalf(writer, _verticalSpeed);
        Quantization.WriteHalf(writer, _strideScale);
        Quantization.WriteHalf(writer, _clampedAxis);
        Quantization.WriteHalf(writer, _minMaxForwardAngle);
        Quantization.WriteHalf(writer, _minMaxBackwardAngle);
        Quantization.WriteHalf(writer, _combatLeanVertical);
        Quantization.WriteHalf(writer, _combatLeanHorizontal);
        Quantization.WriteHalf(writer, _strideDirection);
        Quantization.WriteHalf(writer, _standingLocomotionPlayRate);
        Quantization.WriteHalf(writer, _standingLocomotionSpeed);
        Quantization.WriteHalf(writer, _sneakingLocomotionPlayRate);
        Quantization.WriteHalf(writer, _sneakingLocomotionSpeed);
        // SampleTime goes out as a plain 4-byte uint through LiteNetLib's Put, with no
        // quantization, and is read back with GetUInt.
        writer.Put(_sampleTime);
    }

    /// <summary>
    /// Assigns through the public properties, so every value that differs by UnchangedHalf (or by
    /// equality for SampleTime) sets its dirty bit, and sets its API bit too under
    /// AutoMarkApiOnWrite. Unlike ReadDeltaTracking, it ignores change times and calls no notifier.
    /// </summary>
    public void Deserialize(NetDataReader reader)
    {
        ActorRotation = Quantization.ReadAngle(reader, 16);
        ControlRotation = Quantization.ReadAngle(reader, 16);
        DirectionalAxis = Quantization.ReadHalfVector2(reader);
        DirectionalAxisLength = Quantization.ReadHalf(reader);
        ControlInputVector = Quantization.ReadHalfVector3(reader);
        LastControlInputVector = Quantization.ReadHalfVector3(reader);
        TurnInPlaceAngleThreshold = Quantization.ReadHalf(reader);
        ActorForwardPoseOffset = Quantization.ReadHalf(reader);
        LookAtPoint = Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
        YawRotationDelta = Quantization.ReadHalf(reader);
        RotationRate = Quantization.ReadHalf(reader);
        AnalogInputModifier = Quantization.ReadHalf(reader);
        Velocity = Quantization.ReadHalfVector3(reader);
        Acceleration = Quantization.ReadHalfVector3(reader);
        CurrentOrientationAngle = Quantization.ReadHalf(reader);
        StartPoseAlpha = Quantization.ReadFloat(reader, 0f, 1f, 8);
        LeanPoseAlpha = Quantization.ReadFloat(reader, 0f, 1f, 8);
        LeanVertical = Quantization.ReadHalf(reader);
        LeanHorizontal = Quantization.ReadHalf(reader);
        UpperBodyAngle = Quantization.ReadHalf(reader);
        HorizontalSpeed = Quantization.ReadHalf(reader);
        VerticalSpeed = Quantization.ReadHalf(reader);
        StrideScale = Quantization.ReadHalf(reader);
        ClampedAxis = Quantization.ReadHalf(reader);
        MinMaxForwardAngle = Quantization.ReadHalf(reader);
        MinMaxBackwardAngle = Quantization.ReadHalf(reader);
        CombatLeanVertical = Quantization.ReadHalf(reader);
        CombatLeanHorizontal = Quantization.ReadHalf(reader);
        StrideDirection = Quantization.ReadHalfVector3(reader);
        StandingLocomotionPlayRate = Quantization.ReadHalf(reader);
        StandingLocomotionSpeed = Quantization.ReadHalf(reader);
        SneakingLocomotionPlayRate = Quantization.ReadHalf(reader);
        SneakingLocomotionSpeed = Quantization.ReadHalf(reader);
        SampleTime = reader.GetUInt();
    }

    /// <summary>
    /// Reads one delta for entity id. First comes a ulong mask, then one value for each set bit, in
    /// ascending bit order, with the encoding Serialize uses for that field. Each value is offered
    /// to the field's time check. Bits 34 to 63 of the mask have no branch here, so they consume
    /// nothing.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDeltaTracking(NetDataReader reader, int id)
    {
        // Bit i of the mask is field i in Serialize's order. For example, a mask of 5 (bits 0 and
        // 2) means an ActorRotation angle and then a DirectionalAxis half Vector2 follow, and
        // nothing else.
        var mask = reader.GetULong();
        if ((mask & 1UL) != 0)
        {
            // The value is read before the time check, so the reader moves past it even when the
            // value is rejected. Skipping the read on rejection would make every later flagged
            // field decode from the wrong bytes.
            var value = Quantization.ReadAngle(reader, 16);
            // A value is accepted when LastObservedTime is at least the field's stamped change
            // time, and ties are accepted. For example, with ActorRotationLastChanged at 120, an
            // observed time of 100 drops the value, while 120 or 130 applies it. Without a
            // resolver the comparison is against 0.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ActorRotationLastChanged ?? 0))
            {
                // Assigning through the property sets the dirty bit (and the API bit under
                // AutoMarkApiOnWrite). The notifier then stamps the field with this observed time,
                // so a later delta observed before it is dropped.
                ActorRotation = value;
                ActorRotationNotifyChanged(id);
            }
        }
        if ((mask & 2UL) != 0)
        {
            var value = Quantization.ReadAngle(reader, 16);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ControlRotationLastChanged ?? 0))
            {
                ControlRotation = value;
                ControlRotationNotifyChanged(id);
            }
        }
        if ((mask & 4UL) != 0)
        {
            // DirectionalAxis is the only field read as a half Vector2, which matches its
            // WriteHalf in Serialize.
            var value = Quantization.ReadHalfVector2(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLastChanged ?? 0))
            {
                DirectionalAxis = value;
                DirectionalAxisNotifyChanged(id);
            }
        }
        if ((mask & 8UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLengthLastChanged ?? 0))
            {
                DirectionalAxisLength = value;
                DirectionalAxisLengthNotifyChanged(id);
            }
        }
        if ((mask & 16UL) != 0)
        {
            var value = Quantization.ReadHalfVector3(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ControlInputVectorLastChanged ?? 0))
            {
                ControlInputVector = value;
                ControlInputVectorNotifyChanged(id);
            }
        }
        if ((mask & 32UL) != 0)
        {
            var value = Quantization.ReadHalfVector3(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LastControlInputVectorLastChanged ?? 0))
            {
                LastControlInputVector = value;
                LastControlInputVectorNotifyChanged(id);
            }
        }
        if ((mask & 64UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).TurnInPlaceAngleThresholdLastChanged ?? 0))
            {
                TurnInPlaceAngleThreshold = value;
                TurnInPlaceAngleThresholdNotifyChanged(id);
            }
        }
        if ((mask & 128UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ActorForwardPoseOffsetLastChanged ?? 0))
            {
                ActorForwardPoseOffset = value;
                ActorForwardPoseOffsetNotifyChanged(id);
            }
        }
        // Bit 8 carries LookAtPoint in the ranged 24-bit encoding, not as a half. A mismatch here
        // would shift every later field in the delta.
        if ((mask & 256UL) != 0)
        {
            var value = Quantization.ReadVector3(reader, -1048576f, 1048576f, 24);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LookAtPointLastChanged ?? 0))
            {
                LookAtPoint = value;
                LookAtPointNotifyChanged(id);
            }
        }
        if ((mask & 512UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).YawRotationDeltaLastChanged ?? 0))
            {
                YawRotationDelta = value;
                YawRotationDeltaNotifyChanged(id);
            }
        }
        if ((mask & 1024UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).RotationRateLastChanged ?? 0))
            {
                RotationRate = value;
                RotationRateNotifyChanged(id);
            }
        }
        if ((mask & 2048UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AnalogInputModifierLastChanged ?? 0))
            {
                AnalogInputModifier = value;
                AnalogInputModifierNotifyChanged(id);
            }
        }
        // Velocity (bit 12) and Acceleration (bit 13) are each read as a whole half Vector3 under
        // a single bit.
        if ((mask & 4096UL) != 0)
        {
            var value = Quantization.ReadHalfVector3(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).VelocityLastChanged ?? 0))
            {
                Velocity = value;
                VelocityNotifyChanged(id);
            }
        }
        if ((mask & 8192UL) != 0)
        {
            var value = Quantization.ReadHalfVector3(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).AccelerationLastChanged ?? 0))
            {
                Acceleration = value;
                AccelerationNotifyChanged(id);
            }
        }
        if ((mask & 16384UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CurrentOrientationAngleLastChanged ?? 0))
            {
                CurrentOrientationAngle = value;
                CurrentOrientationAngleNotifyChanged(id);
            }
        }
        // Bits 15 and 16 carry the pose alphas in the 0 to 1, 8-bit encoding.
        if ((mask & 32768UL) != 0)
        {
            var value = Quantization.ReadFloat(reader, 0f, 1f, 8);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StartPoseAlphaLastChanged ?? 0))
            {
                StartPoseAlpha = value;
                StartPoseAlphaNotifyChanged(id);
            }
        }
        if ((mask & 65536UL) != 0)
        {
            var value = Quantization.ReadFloat(reader, 0f, 1f, 8);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LeanPoseAlphaLastChanged ?? 0))
            {
                LeanPoseAlpha = value;
                LeanPoseAlphaNotifyChanged(id);
            }
        }
        if ((mask & 131072UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LeanVerticalLastChanged ?? 0))
            {
                LeanVertical = value;
                LeanVerticalNotifyChanged(id);
            }
        }
        if ((mask & 262144UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).LeanHorizontalLastChanged ?? 0))
            {
                LeanHorizontal = value;
                LeanHorizontalNotifyChanged(id);
            }
        }
        if ((mask & 524288UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).UpperBodyAngleLastChanged ?? 0))
            {
                UpperBodyAngle = value;
                UpperBodyAngleNotifyChanged(id);
            }
        }
        if ((mask & 1048576UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).HorizontalSpeedLastChanged ?? 0))
            {
                HorizontalSpeed = value;
                HorizontalSpeedNotifyChanged(id);
            }
        }
        if ((mask & 2097152UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).VerticalSpeedLastChanged ?? 0))
            {
                VerticalSpeed = value;
                VerticalSpeedNotifyChanged(id);
            }
        }
        if ((mask & 4194304UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StrideScaleLastChanged ?? 0))
            {
                StrideScale = value;
                StrideScaleNotifyChanged(id);
            }
        }
        if ((mask & 8388608UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).ClampedAxisLastChanged ?? 0))
            {
                ClampedAxis = value;
                ClampedAxisNotifyChanged(id);
            }
        }
        if ((mask & 16777216UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MinMaxForwardAngleLastChanged ?? 0))
            {
                MinMaxForwardAngle = value;
                MinMaxForwardAngleNotifyChanged(id);
            }
        }
        if ((mask & 33554432UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).MinMaxBackwardAngleLastChanged ?? 0))
            {
                MinMaxBackwardAngle = value;
                MinMaxBackwardAngleNotifyChanged(id);
            }
        }
        // From bit 26 on, each accepted value also goes through the setters and notifiers shown
        // above in this struct.
        if ((mask & 67108864UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CombatLeanVerticalLastChanged ?? 0))
            {
                CombatLeanVertical = value;
                CombatLeanVerticalNotifyChanged(id);
            }
        }
        if ((mask & 134217728UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).CombatLeanHorizontalLastChanged ?? 0))
            {
                CombatLeanHorizontal = value;
                CombatLeanHorizontalNotifyChanged(id);
            }
        }
        if ((mask & 268435456UL) != 0)
        {
            var value = Quantization.ReadHalfVector3(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StrideDirectionLastChanged ?? 0))
            {
                StrideDirection = value;
                StrideDirectionNotifyChanged(id);
            }
        }
        if ((mask & 536870912UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StandingLocomotionPlayRateLastChanged ?? 0))
            {
                StandingLocomotionPlayRate = value;
                StandingLocomotionPlayRateNotifyChanged(id);
            }
        }
        if ((mask & 1073741824UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).StandingLocomotionSpeedLastChanged ?? 0))
            {
                StandingLocomotionSpeed = value;
                StandingLocomotionSpeedNotifyChanged(id);
            }
        }
        if ((mask & 2147483648UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionPlayRateLastChanged ?? 0))
            {
                SneakingLocomotionPlayRate = value;
                SneakingLocomotionPlayRateNotifyChanged(id);
            }
        }
        // Bit 32 is tested with a ulong constant. The mask is read as a full ulong, so bits 32 and
        // 33 survive.
        if ((mask & 4294967296UL) != 0)
        {
            var value = Quantization.ReadHalf(reader);
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionSpeedLastChanged ?? 0))
            {
                SneakingLocomotionSpeed = value;
                SneakingLocomotionSpeedNotifyChanged(id);
            }
        }
        // SampleTime (bit 33) is the last field in the delta and is read as a raw uint, matching
        // writer.Put in Serialize.
        if ((mask & 8589934592UL) != 0)
        {
            var value = reader.GetUInt();
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver?.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged ?? 0))
            {
                // The setter compares exactly, so an accepted SampleTime equal to the current one
                // leaves the dirty bit unset, while the notifier still refreshes
                // SampleTimeLastChanged.
                SampleTime = value;
                SampleTimeNotifyChanged(id);
            }
        }
    }
}
