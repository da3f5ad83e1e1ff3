/*
 * Holds the per-frame movement and locomotion state of one animated actor as a struct of
 * reduced-precision fields, and tracks which of those fields changed since the masks were last
 * cleared. Each networked field has a getter, a setter and a `_SetFromApi` method. The setter and
 * `_SetFromApi` write only when the value differs after the field's quantization, and then set one
 * bit in `_dirtyMask` and possibly the same bit in `_apiMask`. `_SetFromApi` and `NotifyChanged`
 * also stamp a per-field last-changed time on a change component. They do this only when the
 * thread's `ComponentWriteContext` has a conflict resolver. All writes depend on
 * `ComponentWriteContext.Current`, so a context must be available before any setter runs.
 */
#pragma warning disable CS0436
using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api.Serialization;

// ReSharper disable ArrangeAccessorOwnerBody
// ReSharper disable SuggestBaseTypeForParameter
// ReSharper disable BuiltInTypeReferenceStyle
// ReSharper disable CheckNamespace
// ReSharper disable RedundantNameQualifier
// ReSharper disable SuggestVarOrType_Elsewhere
// ReSharper disable SuggestVarOrType_SimpleTypes
// ReSharper disable SuggestVarOrType_BuiltInTypes
// ReSharper disable RedundantExtendsListEntry
// ReSharper disable TooManyArguments
// ReSharper disable InconsistentNaming

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    [NativeComponent(hasSerialization: false, generateBuiltins: false)]
    [DeriveINetworkedComponent(SerializableMode.ManualChanges | SerializableMode.ManualFull)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public partial struct AnimationMovementComponent
    {
        /// <summary>
        /// One bit per networked field, assigned in field order from bit 0 upward. For example,
        /// `ActorRotation` is 1UL, `LookAtPoint` is 256UL and `Velocity` is 4096UL. A bit is set
        /// whenever a write changes its field beyond quantization, or whenever a `Set*Dirty` helper
        /// is called. Nothing in the code shown clears bits, so they accumulate until code outside
        /// this struct resets the mask. A ulong gives room for 64 fields, and 34 fields are
        /// declared.
        /// </summary>
        private ulong _dirtyMask;
        /// <summary>
        /// Uses the same bit layout as `_dirtyMask`, but a bit is set only when the write came
        /// through `_SetFromApi` or when the ambient context has `AutoMarkApiOnWrite` on. So
        /// `_apiMask` is always a subset of the bits that have been marked dirty.
        /// </summary>
        private ulong _apiMask;

        /// <summary>
        /// Angles are compared with `Quantization.UnchangedAngle` at precision 16, using the same
        /// precision the attribute declares. A change smaller than one quantization step does not
        /// mark the field dirty.
        /// </summary>
        [QuantizeAngle(precision: 16)] private float _actorRotation;
        [QuantizeAngle(precision: 16)] private float _controlRotation;
        /// <summary>
        /// Half-precision fields, including vectors, are compared with
        /// `Quantization.UnchangedHalf`. A write that rounds to the same half value as the stored
        /// one leaves both the value and the masks untouched, and the old float is kept.
        /// </summary>
        [HalfPrecision] private Vector2 _directionalAxis;
        [HalfPrecision] private float _directionalAxisLength;
        [HalfPrecision] private Vector3 _controlInputVector;
        [HalfPrecision] private Vector3 _lastControlInputVector;
        [HalfPrecision] private float _turnInPlaceAngleThreshold;
        [HalfPrecision] private float _actorForwardPoseOffset;
        /// <summary>
        /// Range-quantized over -1048576 to 1048576, a span of 2097152 units. If precision is a bit
        /// count, one step is 2097152 / (2^24 - 1), about 0.125. Coordinates outside the range
        /// cannot be represented exactly by this quantization.
        /// </summary>
        [Quantize(precision: 24, min: -1048576f, max: 1048576f)] private Vector3 _lookAtPoint;
        [HalfPrecision] private float _yawRotationDelta;
        [HalfPrecision] private float _rotationRate;
        [HalfPrecision] private float _analogInputModifier;
        [HalfPrecision] private Vector3 _velocity;
        [HalfPrecision] private Vector3 _acceleration;
        [HalfPrecision] private float _currentOrientationAngle;
        /// <summary>
        /// Both alpha fields are quantized over 0 to 1 at precision 8. If that is a bit count, one
        /// step is 1/255, about 0.0039, so nudging an alpha by 0.001 would not count as a change.
        /// </summary>
        [Quantize(precision: 8, min: 0f, max: 1f)] private float _startPoseAlpha;
        [Quantize(precision: 8, min: 0f, max: 1f)] private float _leanPoseAlpha;
        [HalfPrecision] private float _leanVertical;
        [HalfPrecision] private float _leanHorizontal;
        [HalfPrecision] private float _upperBodyAngle;
        [HalfPrecision] private float _horizontalSpeed;
        [HalfPrecision] private float _verticalSpeed;
        [HalfPrecision] private float _strideScale;
        [HalfPrecision] private float _clampedAxis;
        [HalfPrecision] private float _minMaxForwardAngle;
        [HalfPrecision] private float _minMaxBackwardAngle;
        [HalfPrecision] private float _combatLeanVertical;
        [HalfPrecision] private float _combatLeanHorizontal;
        [HalfPrecision] private Vector3 _strideDirection;
        [HalfPrecision] private float _standingLocomotionPlayRate;
        [HalfPrecision] private float _standingLocomotionSpeed;
        [HalfPrecision] private float _sneakingLocomotionPlayRate;
        [HalfPrecision] private float _sneakingLocomotionSpeed;
        /// <summary>
        /// Has no quantization attribute and no accessors in the code shown. It is plain struct
        /// state and not part of the dirty-bit scheme here.
        /// </summary>
        private uint _sampleTime;

        /// <summary>
        /// Returns the companion type whose `*LastChanged` members the conflict resolver stamps in
        /// `_SetFromApi` and `NotifyChanged`. Callers can use it to locate that per-entity change
        /// record without naming it directly.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public System.Type GetChangeComponent()
        {
            return typeof(ChangeComponent);
        }
        #region Source-generated INetworkedComponent implementation: BraviLor.Relay.Common.Oblivion.ECS.Components.AnimationMovementComponent
        #pragma warning disable CS2002
        /// <summary>
        /// Bit 0 (value 1) tracks `ActorRotation`. The bit is tested with a mask and compared to
        /// zero, so any other bits in `_dirtyMask` do not affect the result.
        /// </summary>
        private bool IsActorRotationDirty() => (_dirtyMask & 1UL) != 0UL;
        /// <summary>
        /// Marks the field dirty without touching or comparing its value. This suits a caller that
        /// knows the value changed by some other route, or that wants it resent anyway. The API bit
        /// follows the same `AutoMarkApiOnWrite` rule as the setter.
        /// </summary>
        private void SetActorRotationDirty()
        {
            _dirtyMask |= 1UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 1UL;
            }
        }
        /// <summary>
        /// Reads return the raw stored float, not the quantized value. Locally the getter can
        /// therefore return more precision than a peer would reconstruct.
        /// </summary>
        public float ActorRotation
        {
            get
            {
                return _actorRotation;
            }
            set
            {
                // The write is skipped entirely when the old and new angles match at 16-bit
                // precision. Repeatedly assigning the same or a nearly equal rotation every frame
                // does not keep re-flagging the field.
                if (!Quantization.UnchangedAngle(_actorRotation, value, precision: 16))
                {
                    _actorRotation = value;
                    // The dirty bit is set only inside the change branch. After a no-op write,
                    // whether the bit is set still depends on earlier writes.
                    _dirtyMask |= 1UL;
                    // Reads the thread-ambient context on each changing write. The API bit
                    // therefore depends on which context is current at the moment of the
                    // assignment, not on how the struct was created.
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 1UL;
                    }
                }
            }
        }
        /// <summary>
        /// Follows the setter's path, except that it sets the API bit unconditionally on a real
        /// change and then records a last-changed time for entity `id`. The `id` is used only to
        /// look up the change component; it is not stored in this struct.
        /// </summary>
        private void ActorRotation_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedAngle(_actorRotation, value, precision: 16))
            {
                _actorRotation = value;
                _dirtyMask |= 1UL;
                // Set without consulting `AutoMarkApiOnWrite`. An API-originated change is
                // therefore always visible in `_apiMask`, even when ordinary setter writes are not
                // flagging it.
                _apiMask |= 1UL;
            }
            // This block sits outside the change check, so the timestamp is updated even when the
            // value is unchanged after quantization. Without a conflict resolver, no timestamp is
            // recorded at all and only the masks reflect the write.
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                // Stores `LastObservedTime` from the current context, not a fresh clock reading.
                // Two API writes made under the same context therefore record the same time.
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorRotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Records only the last-changed time for entity `id`. It leaves the value and both masks
        /// alone. This is useful when a change was applied elsewhere but still needs to take part
        /// in conflict resolution.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ActorRotationNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorRotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 1 (value 2) tracks `ControlRotation`. It follows the same dirty and API rules as
        /// `ActorRotation`.
        /// </summary>
        private bool IsControlRotationDirty() => (_dirtyMask & 2UL) != 0UL;
        private void SetControlRotationDirty()
        {
            _dirtyMask |= 2UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 2UL;
            }
        }
        public float ControlRotation
        {
            get
            {
                return _controlRotation;
            }
            set
            {
                // Like `ActorRotation`, this uses angle comparison at precision 16 rather than
                // half-precision comparison.
                if (!Quantization.UnchangedAngle(_controlRotation, value, precision: 16))
                {
                    _controlRotation = value;
                    _dirtyMask |= 2UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 2UL;
                    }
                }
            }
        }
        /// <summary>
        /// Stamps `ControlRotationLastChanged` on the change component. Each field has its own
        /// timestamp, so conflicts are judged per field rather than per component.
        /// </summary>
        private void ControlRotation_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedAngle(_controlRotation, value, precision: 16))
            {
                _controlRotation = value;
                _dirtyMask |= 2UL;
                _apiMask |= 2UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ControlRotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ControlRotationNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ControlRotationLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 2 (value 4) tracks `DirectionalAxis`. This is the only `Vector2` field in the set.
        /// </summary>
        private bool IsDirectionalAxisDirty() => (_dirtyMask & 4UL) != 0UL;
        private void SetDirectionalAxisDirty()
        {
            _dirtyMask |= 4UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 4UL;
            }
        }
        public System.Numerics.Vector2 DirectionalAxis
        {
            get
            {
                return _directionalAxis;
            }
            set
            {
                // Half-precision comparison of a `Vector2`. Presumably the whole vector counts as
                // unchanged only if it compares equal as a unit, and a single dirty bit covers
                // both components.
                if (!Quantization.UnchangedHalf(_directionalAxis, value))
                {
                    _directionalAxis = value;
                    _dirtyMask |= 4UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 4UL;
                    }
                }
            }
        }
        /// <summary>
        /// A change in either component sets the one shared bit 4. The timestamp covers the whole
        /// vector, not each axis.
        /// </summary>
        private void DirectionalAxis_SetFromApi(System.Numerics.Vector2 value, int id)
        {
            if (!Quantization.UnchangedHalf(_directionalAxis, value))
            {
                _directionalAxis = value;
                _dirtyMask |= 4UL;
                _apiMask |= 4UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DirectionalAxisNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 3 (value 8) tracks `DirectionalAxisLength`. It is stored and flagged independently
        /// of `DirectionalAxis`. Nothing here keeps the two consistent, so writers must update both
        /// if they are meant to match.
        /// </summary>
        private bool IsDirectionalAxisLengthDirty() => (_dirtyMask & 8UL) != 0UL;
        private void SetDirectionalAxisLengthDirty()
        {
            _dirtyMask |= 8UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 8UL;
            }
        }
        public float DirectionalAxisLength
        {
            get
            {
                return _directionalAxisLength;
            }
            set
            {
                // Half-precision comparison. For example, writing 1.0001 over a stored 1.0 rounds
                // to the same half value, so nothing is written or flagged.
                if (!Quantization.UnchangedHalf(_directionalAxisLength, value))
                {
                    _directionalAxisLength = value;
                    _dirtyMask |= 8UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 8UL;
                    }
                }
            }
        }
        private void DirectionalAxisLength_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedHalf(_directionalAxisLength, value))
            {
                _directionalAxisLength = value;
                _dirtyMask |= 8UL;
                _apiMask |= 8UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLengthLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DirectionalAxisLengthNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLengthLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 4 (value 16) tracks `ControlInputVector`.
        /// </summary>
        private bool IsControlInputVectorDirty() => (_dirtyMask & 16UL) != 0UL;
        private void SetControlInputVectorDirty()
        {
            _dirtyMask |= 16UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 16UL;
            }
        }
        public System.Numerics.Vector3 ControlInputVector
        {
            get
            {
                return _controlInputVector;
            }
            set
            {
                // One bit covers all three components. A change in any of them marks the whole
                // vector.
                if (!Quantization.UnchangedHalf(_controlInputVector, value))
                {
                    _controlInputVector = value;
                    _dirtyMask |= 16UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 16UL;
                    }
                }
            }
        }
        private void ControlInputVector_SetFromApi(System.Numerics.Vector3 value, int id)
        {
            if (!Quantization.UnchangedHalf(_controlInputVector, value))
            {
                _controlInputVector = value;
                _dirtyMask |= 16UL;
                _apiMask |= 16UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ControlInputVectorLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ControlInputVectorNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ControlInputVectorLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 5 (value 32) tracks `LastControlInputVector`. It has its own bit and timestamp,
        /// separate from `ControlInputVector`, so copying one into the other requires a separate
        /// write to flag it.
        /// </summary>
        private bool IsLastControlInputVectorDirty() => (_dirtyMask & 32UL) != 0UL;
        private void SetLastControlInputVectorDirty()
        {
            _dirtyMask |= 32UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 32UL;
            }
        }
        public System.Numerics.Vector3 LastControlInputVector
        {
            get
            {
                return _lastControlInputVector;
            }
            set
            {
                if (!Quantization.UnchangedHalf(_lastControlInputVector, value))
                {
                    _lastControlInputVector = value;
                    _dirtyMask |= 32UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 32UL;
                    }
                }
            }
        }
        private void LastControlInputVector_SetFromApi(System.Numerics.Vector3 value, int id)
        {
            if (!Quantization.UnchangedHalf(_lastControlInputVector, value))
            {
                _lastControlInputVector = value;
                _dirtyMask |= 32UL;
                _apiMask |= 32UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LastControlInputVectorLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void LastControlInputVectorNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LastControlInputVectorLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 6 (value 64) tracks `TurnInPlaceAngleThreshold`. It is stored as a half-precision
        /// float even though it is an angle, so it does not use the 16-bit angle comparison used by
        /// the rotations.
        /// </summary>
        private bool IsTurnInPlaceAngleThresholdDirty() => (_dirtyMask & 64UL) != 0UL;
        private void SetTurnInPlaceAngleThresholdDirty()
        {
            _dirtyMask |= 64UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 64UL;
            }
        }
        public float TurnInPlaceAngleThreshold
        {
            get
            {
                return _turnInPlaceAngleThreshold;
            }
            set
            {
                if (!Quantization.UnchangedHalf(_turnInPlaceAngleThreshold, value))
                {
                    _turnInPlaceAngleThreshold = value;
                    _dirtyMask |= 64UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 64UL;
                    }
                }
            }
        }
        private void TurnInPlaceAngleThreshold_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedHalf(_turnInPlaceAngleThreshold, value))
            {
                _turnInPlaceAngleThreshold = value;
                _dirtyMask |= 64UL;
                _apiMask |= 64UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TurnInPlaceAngleThresholdLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void TurnInPlaceAngleThresholdNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).TurnInPlaceAngleThresholdLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 7 (value 128) tracks `ActorForwardPoseOffset`.
        /// </summary>
        private bool IsActorForwardPoseOffsetDirty() => (_dirtyMask & 128UL) != 0UL;
        private void SetActorForwardPoseOffsetDirty()
        {
            _dirtyMask |= 128UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 128UL;
            }
        }
        public float ActorForwardPoseOffset
        {
            get
            {
                return _actorForwardPoseOffset;
            }
            set
            {
                if (!Quantization.UnchangedHalf(_actorForwardPoseOffset, value))
                {
                    _actorForwardPoseOffset = value;
                    _dirtyMask |= 128UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 128UL;
                    }
                }
            }
        }
        private void ActorForwardPoseOffset_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedHalf(_actorForwardPoseOffset, value))
            {
                _actorForwardPoseOffset = value;
                _dirtyMask |= 128UL;
                _apiMask |= 128UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorForwardPoseOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ActorForwardPoseOffsetNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).ActorForwardPoseOffsetLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 8 (value 256) tracks `LookAtPoint`. This is the only field here compared with range
        /// quantization.
        /// </summary>
        private bool IsLookAtPointDirty() => (_dirtyMask & 256UL) != 0UL;
        private void SetLookAtPointDirty()
        {
            _dirtyMask |= 256UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 256UL;
            }
        }
        public System.Numerics.Vector3 LookAtPoint
        {
            get
            {
                return _lookAtPoint;
            }
            set
            {
                // Passes the same min, max and precision as the field attribute. If the two ever
                // differ, change detection would no longer match how the field is declared.
                if (!Quantization.Unchanged(_lookAtPoint, value, min: -1048576f, max: 1048576f, precision: 24))
                {
                    _lookAtPoint = value;
                    _dirtyMask |= 256UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 256UL;
                    }
                }
            }
        }
        private void LookAtPoint_SetFromApi(System.Numerics.Vector3 value, int id)
        {
            // Uses the same range-based comparison as the setter. A look-at target that moves by
            // less than one step does not set bit 8, but the conflict timestamp below is still
            // written.
            if (!Quantization.Unchanged(_lookAtPoint, value, min: -1048576f, max: 1048576f, precision: 24))
            {
                _lookAtPoint = value;
                _dirtyMask |= 256UL;
                _apiMask |= 256UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LookAtPointLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void LookAtPointNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).LookAtPointLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 9 (value 512) tracks `YawRotationDelta`. It uses half-precision comparison, not the
        /// angle quantizer.
        /// </summary>
        private bool IsYawRotationDeltaDirty() => (_dirtyMask & 512UL) != 0UL;
        private void SetYawRotationDeltaDirty()
        {
            _dirtyMask |= 512UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 512UL;
            }
        }
        public float YawRotationDelta
        {
            get
            {
                return _yawRotationDelta;
            }
            set
            {
                if (!Quantization.UnchangedHalf(_yawRotationDelta, value))
                {
                    _yawRotationDelta = value;
                    _dirtyMask |= 512UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 512UL;
                    }
                }
            }
        }
        private void YawRotationDelta_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedHalf(_yawRotationDelta, value))
            {
                _yawRotationDelta = value;
                _dirtyMask |= 512UL;
                _apiMask |= 512UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).YawRotationDeltaLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void YawRotationDeltaNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).YawRotationDeltaLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 10 (value 1024) tracks `RotationRate`.
        /// </summary>
        private bool IsRotationRateDirty() => (_dirtyMask & 1024UL) != 0UL;
        private void SetRotationRateDirty()
        {
            _dirtyMask |= 1024UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 1024UL;
            }
        }
        public float RotationRate
        {
            get
            {
                return _rotationRate;
            }
            set
            {
                if (!Quantization.UnchangedHalf(_rotationRate, value))
                {
                    _rotationRate = value;
                    _dirtyMask |= 1024UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 1024UL;
                    }
                }
            }
        }
        private void RotationRate_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedHalf(_rotationRate, value))
            {
                _rotationRate = value;
                _dirtyMask |= 1024UL;
                _apiMask |= 1024UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RotationRateLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void RotationRateNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).RotationRateLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 11 (value 2048) tracks `AnalogInputModifier`.
        /// </summary>
        private bool IsAnalogInputModifierDirty() => (_dirtyMask & 2048UL) != 0UL;
        private void SetAnalogInputModifierDirty()
        {
            _dirtyMask |= 2048UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 2048UL;
            }
        }
        public float AnalogInputModifier
        {
            get
            {
                return _analogInputModifier;
            }
            set
            {
                // Half-precision comparison. Small analog jitter that rounds to the stored half
                // value does not mark the field.
                if (!Quantization.UnchangedHalf(_analogInputModifier, value))
                {
                    _analogInputModifier = value;
                    _dirtyMask |= 2048UL;
                    if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
                    {
                        _apiMask |= 2048UL;
                    }
                }
            }
        }
        private void AnalogInputModifier_SetFromApi(float value, int id)
        {
            if (!Quantization.UnchangedHalf(_analogInputModifier, value))
            {
                _analogInputModifier = value;
                _dirtyMask |= 2048UL;
                _apiMask |= 2048UL;
            }
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AnalogInputModifierLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void AnalogInputModifierNotifyChanged(int id)
        {
            if (ComponentWriteContext.Current.ConflictResolver is not null)
            {
                ComponentWriteContext.Current.ConflictResolver.GetChangeComponent<ChangeComponent>(id).AnalogInputModifierLastChanged = ComponentWriteContext.Current.LastObservedTime;
            }
        }
        /// <summary>
        /// Bit 12 (value 4096) is the next bit in field order and belongs to `Velocity`. Later
        /// fields continue upward from here, one bit each.
        /// </summary>
        private bool IsVelocityDirty() => (_dirtyMask & 4096UL) != 0UL;
        /// <summary>
        /// Marks `Velocity` dirty without changing the stored vector. The API bit is set only when
        /// the current context has `AutoMarkApiOnWrite` on.
        /// </summary>
        private void SetVelocityDirty()
        {
            _dirtyMask |= 4096UL;
            if (ComponentWriteContext.Current.AutoMarkApiOnWrite)
            {
                _apiMask |= 4096UL;
            }
        }
        #pragma warning restore CS2002
        #endregion
    }
}
#pragma warning restore CS0436
