/*
 * Applies an incoming network update for one entity's animation and movement state, reading its
 * values from a LiteNetLib NetDataReader in one fixed order. Each value is guarded by its own
 * last-changed stamp, kept in a ChangeComponent that the current write context's conflict resolver
 * looks up by id. A value is applied only when the context's LastObservedTime is at least that
 * stamp, and the stamp is then moved up to that time. Stale values are still read and thrown away,
 * so the reader stays lined up for the next value. All decisions read shared state from
 * ComponentWriteContext.Current, which the caller must set up before the call.
 */
using System.ComponentModel;
using System.Numerics;
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    public partial struct AnimationMovementComponent
    {
        /// <summary>
        /// Hidden from editor completion lists by EditorBrowsableState.Never. The reader must sit
        /// at the start of this component's tracked values, and the method leaves it just past the
        /// final uint. The id is used only to find the entity's ChangeComponent. Because every
        /// field has its own stamp and its own test, one call can update some fields and keep
        /// others. The component can then hold values taken from different observation times.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void DeserializeTracking(NetDataReader reader, int id)
        {
            // Gate for ActorRotation. Example: if ActorRotationLastChanged is 50, an observed time
            // of 40 fails and the value is skipped. A time of 50 passes and the stamp stays 50. A
            // time of 70 passes and the stamp becomes 70. Ties count as newer because the test is
            // >=. With no conflict resolver, the stamp side becomes 0 through ??, so the field is
            // applied whenever LastObservedTime is at least 0.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ActorRotationLastChanged ?? 0))
            {
                // The value goes into a local first and is copied into the field only once it has
                // been read.
                float ActorRotationPre = default;
#pragma warning disable CS0236
                // Reads the angle with 16 as the second argument. The skip branch below passes the
                // same argument, so both paths consume the same span of the stream.
                ActorRotationPre = Quantization.ReadAngle(reader, 16);
                // Writes the new value into this struct, which is the copy the method was called
                // on.
                ActorRotation = ActorRotationPre;
                // Records the accepted observation time as this field's new stamp, so a later
                // packet with an older time is refused for this field. With a null resolver the ?.
                // skips the write and nothing is recorded.
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ActorRotationLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Discards the value but still advances the reader. Leaving this read out would
                // make every later field decode from the wrong bytes.
                Quantization.ReadAngle(reader, 16);
            }
            // ControlRotation has its own stamp, separate from ActorRotation, so a newer
            // ActorRotation does not stop an older ControlRotation from being applied, and the
            // reverse also holds.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ControlRotationLastChanged ?? 0))
            {
                float ControlRotationPre = default;
#pragma warning disable CS0236
                // Same angle encoding and argument as ActorRotation. A change here must be matched
                // in the skip branch and in whatever produced the stream.
                ControlRotationPre = Quantization.ReadAngle(reader, 16);
                ControlRotation = ControlRotationPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ControlRotationLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Keeps the reader aligned when ControlRotation is stale.
                Quantization.ReadAngle(reader, 16);
            }
            // DirectionalAxis is the only Vector2 in the sequence, so it uses the two-component
            // reader.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLastChanged ?? 0))
            {
                Vector2 DirectionalAxisPre = default;
#pragma warning disable CS0236
                // The read count here depends on ReadHalfVector2, and the skip branch makes the
                // same call.
                DirectionalAxisPre = Quantization.ReadHalfVector2(reader);
                DirectionalAxis = DirectionalAxisPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Same call as the accept branch, with the result dropped.
                Quantization.ReadHalfVector2(reader);
            }
            // DirectionalAxisLength is tracked on its own, apart from DirectionalAxis. An update
            // can change the length while keeping an older axis, or the other way round.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLengthLastChanged ?? 0))
            {
                float DirectionalAxisLengthPre = default;
#pragma warning disable CS0236
                // Read with ReadHalf, the encoding most float fields in this method use.
                DirectionalAxisLengthPre = Quantization.ReadHalf(reader);
                DirectionalAxisLength = DirectionalAxisLengthPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).DirectionalAxisLengthLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // ControlInputVector and LastControlInputVector are separate fields with separate
            // stamps, read one after the other in this order.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ControlInputVectorLastChanged ?? 0))
            {
                Vector3 ControlInputVectorPre = default;
#pragma warning disable CS0236
                // Three-component reader, and the skip branch makes the same call.
                ControlInputVectorPre = Quantization.ReadHalfVector3(reader);
                ControlInputVector = ControlInputVectorPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ControlInputVectorLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalfVector3(reader);
            }
            // LastControlInputVector uses the same test, and its value is applied only against its
            // own stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LastControlInputVectorLastChanged ?? 0))
            {
                Vector3 LastControlInputVectorPre = default;
#pragma warning disable CS0236
                LastControlInputVectorPre = Quantization.ReadHalfVector3(reader);
                // The accepted value replaces the stored one whole, with no blending against the
                // old value.
                LastControlInputVector = LastControlInputVectorPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LastControlInputVectorLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalfVector3(reader);
            }
            // TurnInPlaceAngleThreshold is read with ReadHalf, unlike the two rotations above,
            // which use ReadAngle.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).TurnInPlaceAngleThresholdLastChanged ?? 0))
            {
                float TurnInPlaceAngleThresholdPre = default;
#pragma warning disable CS0236
                TurnInPlaceAngleThresholdPre = Quantization.ReadHalf(reader);
                TurnInPlaceAngleThreshold = TurnInPlaceAngleThresholdPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).TurnInPlaceAngleThresholdLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Discarded read of TurnInPlaceAngleThreshold, which keeps the following field in
                // place.
                Quantization.ReadHalf(reader);
            }
            // ActorForwardPoseOffset is applied on the same observed-time test as every other
            // field.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ActorForwardPoseOffsetLastChanged ?? 0))
            {
                float ActorForwardPoseOffsetPre = default;
#pragma warning disable CS0236
                ActorForwardPoseOffsetPre = Quantization.ReadHalf(reader);
                ActorForwardPoseOffset = ActorForwardPoseOffsetPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ActorForwardPoseOffsetLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // LookAtPoint is the only value read with explicit minimum and maximum bounds and a 24
            // argument. The bytes consumed depend on these arguments.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LookAtPointLastChanged ?? 0))
            {
                Vector3 LookAtPointPre = default;
#pragma warning disable CS0236
                // The bounds -1048576 to 1048576 and the 24 are repeated in the skip branch.
                // Editing one copy without the other would put later fields out of line.
                LookAtPointPre = Quantization.ReadVector3(reader, 
                    -1048576f, 1048576f, 
                    24);
                LookAtPoint = LookAtPointPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LookAtPointLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Must mirror the accept-branch call exactly, bounds and count included.
                Quantization.ReadVector3(reader, 
                    -1048576f, 1048576f, 
                    24);
            }
            // YawRotationDelta follows the standard pattern: compare, read, store, then stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).YawRotationDeltaLastChanged ?? 0))
            {
                float YawRotationDeltaPre = default;
#pragma warning disable CS0236
                // ReadHalf decoding, the same as the surrounding scalar fields.
                YawRotationDeltaPre = Quantization.ReadHalf(reader);
                YawRotationDelta = YawRotationDeltaPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).YawRotationDeltaLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // RotationRate has its own stamp and is read right after YawRotationDelta.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).RotationRateLastChanged ?? 0))
            {
                float RotationRatePre = default;
#pragma warning disable CS0236
                RotationRatePre = Quantization.ReadHalf(reader);
                RotationRate = RotationRatePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).RotationRateLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // AnalogInputModifier is applied on the same per-field test.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).AnalogInputModifierLastChanged ?? 0))
            {
                float AnalogInputModifierPre = default;
#pragma warning disable CS0236
                // The decoded value is copied into the field as it is, with no clamping here.
                AnalogInputModifierPre = Quantization.ReadHalf(reader);
                AnalogInputModifier = AnalogInputModifierPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).AnalogInputModifierLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // Velocity and Acceleration are both three-component values with independent stamps.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).VelocityLastChanged ?? 0))
            {
                Vector3 VelocityPre = default;
#pragma warning disable CS0236
                // ReadHalfVector3, the same call as ControlInputVector.
                VelocityPre = Quantization.ReadHalfVector3(reader);
                Velocity = VelocityPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).VelocityLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalfVector3(reader);
            }
            // Acceleration can be accepted while Velocity was refused, or the reverse, because
            // each compares against its own stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).AccelerationLastChanged ?? 0))
            {
                Vector3 AccelerationPre = default;
#pragma warning disable CS0236
                AccelerationPre = Quantization.ReadHalfVector3(reader);
                Acceleration = AccelerationPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).AccelerationLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalfVector3(reader);
            }
            // CurrentOrientationAngle is read with ReadHalf, not ReadAngle, so its encoding
            // differs from the two rotation fields.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).CurrentOrientationAngleLastChanged ?? 0))
            {
                float CurrentOrientationAnglePre = default;
#pragma warning disable CS0236
                CurrentOrientationAnglePre = Quantization.ReadHalf(reader);
                CurrentOrientationAngle = CurrentOrientationAnglePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).CurrentOrientationAngleLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // StartPoseAlpha and LeanPoseAlpha are the only values read with ReadFloat, using 0
            // and 1 as bounds and 8 as the last argument.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StartPoseAlphaLastChanged ?? 0))
            {
                float StartPoseAlphaPre = default;
#pragma warning disable CS0236
                // The accept and skip branches both pass 0f, 1f and 8, so both consume the same
                // span.
                StartPoseAlphaPre = Quantization.ReadFloat(reader, 0f, 1f, 8);
                StartPoseAlpha = StartPoseAlphaPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StartPoseAlphaLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Discarded read of StartPoseAlpha, with arguments identical to the accept branch.
                Quantization.ReadFloat(reader, 0f, 1f, 8);
            }
            // LeanPoseAlpha uses the same bounded ReadFloat as StartPoseAlpha.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LeanPoseAlphaLastChanged ?? 0))
            {
                float LeanPoseAlphaPre = default;
#pragma warning disable CS0236
                // Bounded read matching the skip branch below.
                LeanPoseAlphaPre = Quantization.ReadFloat(reader, 0f, 1f, 8);
                LeanPoseAlpha = LeanPoseAlphaPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LeanPoseAlphaLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadFloat(reader, 0f, 1f, 8);
            }
            // LeanVertical and LeanHorizontal come next as two separate ReadHalf values, vertical
            // first.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LeanVerticalLastChanged ?? 0))
            {
                float LeanVerticalPre = default;
#pragma warning disable CS0236
                LeanVerticalPre = Quantization.ReadHalf(reader);
                LeanVertical = LeanVerticalPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LeanVerticalLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // LeanHorizontal, guarded by its own stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LeanHorizontalLastChanged ?? 0))
            {
                float LeanHorizontalPre = default;
#pragma warning disable CS0236
                LeanHorizontalPre = Quantization.ReadHalf(reader);
                LeanHorizontal = LeanHorizontalPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).LeanHorizontalLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // UpperBodyAngle is decoded with ReadHalf like the lean values.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).UpperBodyAngleLastChanged ?? 0))
            {
                float UpperBodyAnglePre = default;
#pragma warning disable CS0236
                UpperBodyAnglePre = Quantization.ReadHalf(reader);
                UpperBodyAngle = UpperBodyAnglePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).UpperBodyAngleLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // HorizontalSpeed and VerticalSpeed are stored and stamped separately.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).HorizontalSpeedLastChanged ?? 0))
            {
                float HorizontalSpeedPre = default;
#pragma warning disable CS0236
                HorizontalSpeedPre = Quantization.ReadHalf(reader);
                HorizontalSpeed = HorizontalSpeedPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).HorizontalSpeedLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // VerticalSpeed, read immediately after HorizontalSpeed.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).VerticalSpeedLastChanged ?? 0))
            {
                float VerticalSpeedPre = default;
#pragma warning disable CS0236
                VerticalSpeedPre = Quantization.ReadHalf(reader);
                VerticalSpeed = VerticalSpeedPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).VerticalSpeedLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // StrideScale is applied on the standard per-field test.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StrideScaleLastChanged ?? 0))
            {
                float StrideScalePre = default;
#pragma warning disable CS0236
                StrideScalePre = Quantization.ReadHalf(reader);
                StrideScale = StrideScalePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StrideScaleLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // ClampedAxis is a single float, unlike DirectionalAxis, which is a Vector2.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ClampedAxisLastChanged ?? 0))
            {
                float ClampedAxisPre = default;
#pragma warning disable CS0236
                ClampedAxisPre = Quantization.ReadHalf(reader);
                ClampedAxis = ClampedAxisPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).ClampedAxisLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // MinMaxForwardAngle and MinMaxBackwardAngle follow as two ReadHalf values, forward
            // first.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).MinMaxForwardAngleLastChanged ?? 0))
            {
                float MinMaxForwardAnglePre = default;
#pragma warning disable CS0236
                MinMaxForwardAnglePre = Quantization.ReadHalf(reader);
                MinMaxForwardAngle = MinMaxForwardAnglePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).MinMaxForwardAngleLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // MinMaxBackwardAngle uses its own stamp, separate from the forward angle.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).MinMaxBackwardAngleLastChanged ?? 0))
            {
                float MinMaxBackwardAnglePre = default;
#pragma warning disable CS0236
                MinMaxBackwardAnglePre = Quantization.ReadHalf(reader);
                MinMaxBackwardAngle = MinMaxBackwardAnglePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).MinMaxBackwardAngleLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // CombatLeanVertical and CombatLeanHorizontal are separate fields from LeanVertical
            // and LeanHorizontal, each with its own stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).CombatLeanVerticalLastChanged ?? 0))
            {
                float CombatLeanVerticalPre = default;
#pragma warning disable CS0236
                CombatLeanVerticalPre = Quantization.ReadHalf(reader);
                CombatLeanVertical = CombatLeanVerticalPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).CombatLeanVerticalLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // CombatLeanHorizontal, read after CombatLeanVertical.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).CombatLeanHorizontalLastChanged ?? 0))
            {
                float CombatLeanHorizontalPre = default;
#pragma warning disable CS0236
                CombatLeanHorizontalPre = Quantization.ReadHalf(reader);
                CombatLeanHorizontal = CombatLeanHorizontalPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).CombatLeanHorizontalLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // StrideDirection is the last three-component value in the sequence.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StrideDirectionLastChanged ?? 0))
            {
                Vector3 StrideDirectionPre = default;
#pragma warning disable CS0236
                // ReadHalfVector3, the same call as Velocity and Acceleration.
                StrideDirectionPre = Quantization.ReadHalfVector3(reader);
                StrideDirection = StrideDirectionPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StrideDirectionLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalfVector3(reader);
            }
            // The standing and sneaking play-rate and speed values come as four ReadHalf reads in
            // this fixed order.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StandingLocomotionPlayRateLastChanged ?? 0))
            {
                float StandingLocomotionPlayRatePre = default;
#pragma warning disable CS0236
                StandingLocomotionPlayRatePre = Quantization.ReadHalf(reader);
                StandingLocomotionPlayRate = StandingLocomotionPlayRatePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StandingLocomotionPlayRateLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // StandingLocomotionSpeed follows StandingLocomotionPlayRate.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StandingLocomotionSpeedLastChanged ?? 0))
            {
                float StandingLocomotionSpeedPre = default;
#pragma warning disable CS0236
                StandingLocomotionSpeedPre = Quantization.ReadHalf(reader);
                StandingLocomotionSpeed = StandingLocomotionSpeedPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).StandingLocomotionSpeedLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // SneakingLocomotionPlayRate is applied on its own stamp.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionPlayRateLastChanged ?? 0))
            {
                float SneakingLocomotionPlayRatePre = default;
#pragma warning disable CS0236
                SneakingLocomotionPlayRatePre = Quantization.ReadHalf(reader);
                SneakingLocomotionPlayRate = SneakingLocomotionPlayRatePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionPlayRateLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // SneakingLocomotionSpeed is the last ReadHalf value before SampleTime.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionSpeedLastChanged ?? 0))
            {
                float SneakingLocomotionSpeedPre = default;
#pragma warning disable CS0236
                SneakingLocomotionSpeedPre = Quantization.ReadHalf(reader);
                SneakingLocomotionSpeed = SneakingLocomotionSpeedPre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).SneakingLocomotionSpeedLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                Quantization.ReadHalf(reader);
            }
            // SampleTime is the only value read straight from NetDataReader without quantization.
            // It is guarded by the same observed-time test as the others, so an older packet
            // cannot roll it back.
            if (ComponentWriteContext.Current.LastObservedTime >= (ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged ?? 0))
            {
                uint SampleTimePre = default;
#pragma warning disable CS0236
                // GetUInt consumes four bytes and returns them unchanged as a uint.
                SampleTimePre = reader.GetUInt();
                SampleTime = SampleTimePre;
                ComponentWriteContext.Current.ConflictResolver
                    ?.GetChangeComponent<ChangeComponent>(id).SampleTimeLastChanged = 
                    ComponentWriteContext.Current.LastObservedTime;
            }
            else
            {
                // Consumes the final four bytes even when SampleTime is refused, leaving the
                // reader just past this component's data.
                reader.GetUInt();
            }
        }
    }
}
