/*
 * Serializes and deserializes a delta of the animation movement state. WriteDelta puts a 64-bit
 * dirty mask, then only the fields flagged in it. ReadDelta reads the mask back and applies each
 * flagged value through its property. Both methods walk the same 34 bits, from 0x1 up to
 * 0x200000000, in the same order, and each field must be read with the width and range it was
 * written with, so the two lists have to change together. Most values go out as half precision, a
 * few are packed into fixed bit counts over a known range, and the sample time is sent without
 * quantization.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Serialization;
using Quantization = BraviLor.Api.Multiplayer.Serialization.Quantization;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

public partial struct AnimationMovementComponent : IOwnershipBased
{
    /// <summary>
    /// Hidden from IntelliSense by the attribute. Writes the mask first, then each field whose bit
    /// is set in _dirtyMask, in ascending bit order. For example, with _dirtyMask 0x1001 the stream
    /// holds the mask, then the actor rotation as a 16-bit angle, then the half-precision velocity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteDelta(NetDataWriter writer)
    {
        ulong mask = _dirtyMask;
        // The mask is always written, even when it is zero, so the reader can tell which fields
        // follow; a delta with no flagged fields still costs these eight bytes.
        writer.Put(mask);

        // Tests _dirtyMask rather than the local copy; the two hold the same value here, so the
        // mask written above matches the fields that follow.
        if ((_dirtyMask & 0x1ul) != 0) Quantization.WriteAngle(writer, _actorRotation, 16);
        if ((_dirtyMask & 0x2ul) != 0) Quantization.WriteAngle(writer, _controlRotation, 16);
        if ((_dirtyMask & 0x4ul) != 0) Quantization.WriteHalf(writer, _directionalAxis);
        if ((_dirtyMask & 0x8ul) != 0) Quantization.WriteHalf(writer, _directionalAxisLength);
        if ((_dirtyMask & 0x10ul) != 0) Quantization.WriteHalf(writer, _controlInputVector);
        if ((_dirtyMask & 0x20ul) != 0) Quantization.WriteHalf(writer, _lastControlInputVector);
        if ((_dirtyMask & 0x40ul) != 0) Quantization.WriteHalf(writer, _turnInPlaceAngleThreshold);
        if ((_dirtyMask & 0x80ul) != 0) Quantization.WriteHalf(writer, _actorForwardPoseOffset);
        // The look-at point is packed into 24 bits per value over the range ±1,048,576. ReadDelta
        // must use the same bounds and bit count, or every later field is read from the wrong
        // position.
        if ((_dirtyMask & 0x100ul) != 0) Quantization.Write(writer, _lookAtPoint, -1_048_576.0f, 1_048_576.0f, 24);
        if ((_dirtyMask & 0x200ul) != 0) Quantization.WriteHalf(writer, _yawRotationDelta);
        if ((_dirtyMask & 0x400ul) != 0) Quantization.WriteHalf(writer, _rotationRate);
        if ((_dirtyMask & 0x800ul) != 0) Quantization.WriteHalf(writer, _analogInputModifier);
        if ((_dirtyMask & 0x1000ul) != 0) Quantization.WriteHalf(writer, _velocity);
        if ((_dirtyMask & 0x2000ul) != 0) Quantization.WriteHalf(writer, _acceleration);
        if ((_dirtyMask & 0x4000ul) != 0) Quantization.WriteHalf(writer, _currentOrientationAngle);
        // The alpha values are packed into 8 bits over 0 to 1, which allows 256 levels. ReadFloat
        // must be called with the same range and width.
        if ((_dirtyMask & 0x8000ul) != 0) Quantization.Write(writer, _startPoseAlpha, 0.0f, 1.0f, 8);
        if ((_dirtyMask & 0x10000ul) != 0) Quantization.Write(writer, _leanPoseAlpha, 0.0f, 1.0f, 8);
        if ((_dirtyMask & 0x20000ul) != 0) Quantization.WriteHalf(writer, _leanVertical);
        if ((_dirtyMask & 0x40000ul) != 0) Quantization.WriteHalf(writer, _leanHorizontal);
        if ((_dirtyMask & 0x80000ul) != 0) Quantization.WriteHalf(writer, _upperBodyAngle);
        if ((_dirtyMask & 0x100000ul) != 0) Quantization.WriteHalf(writer, _horizontalSpeed);
        if ((_dirtyMask & 0x200000ul) != 0) Quantization.WriteHalf(writer, _verticalSpeed);
        if ((_dirtyMask & 0x400000ul) != 0) Quantization.WriteHalf(writer, _strideScale);
        if ((_dirtyMask & 0x800000ul) != 0) Quantization.WriteHalf(writer, _clampedAxis);
        if ((_dirtyMask & 0x1000000ul) != 0) Quantization.WriteHalf(writer, _minMaxForwardAngle);
        if ((_dirtyMask & 0x2000000ul) != 0) Quantization.WriteHalf(writer, _minMaxBackwardAngle);
        if ((_dirtyMask & 0x4000000ul) != 0) Quantization.WriteHalf(writer, _combatLeanVertical);
        if ((_dirtyMask & 0x8000000ul) != 0) Quantization.WriteHalf(writer, _combatLeanHorizontal);
        if ((_dirtyMask & 0x10000000ul) != 0) Quantization.WriteHalf(writer, _strideDirection);
        if ((_dirtyMask & 0x20000000ul) != 0) Quantization.WriteHalf(writer, _standingLocomotionPlayRate);
        if ((_dirtyMask & 0x40000000ul) != 0) Quantization.WriteHalf(writer, _standingLocomotionSpeed);
        if ((_dirtyMask & 0x80000000ul) != 0) Quantization.WriteHalf(writer, _sneakingLocomotionPlayRate);
        if ((_dirtyMask & 0x100000000ul) != 0) Quantization.WriteHalf(writer, _sneakingLocomotionSpeed);
        // The sample time is written with the overload for its field type and no quantization.
        // ReadDelta reads it with GetUInt, so the field's type must stay a four-byte unsigned
        // integer for the stream to line up.
        if ((_dirtyMask & 0x200000000ul) != 0) writer.Put(_sampleTime);
    }

    /// <summary>
    /// Mirrors WriteDelta: reads the mask, then consumes each flagged field in the same bit order
    /// and assigns it through its property rather than the backing field. No flagged value may be
    /// skipped, since a missed read would shift every later field.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadDelta(NetDataReader reader)
    {
        // Bits above 0x200000000 carry no payload and are ignored here.
        ulong mask = reader.GetULong();

        if ((mask & 0x1ul) != 0) { var val = Quantization.ReadAngle(reader, 16); ActorRotation = val; }
        if ((mask & 0x2ul) != 0) { var val = Quantization.ReadAngle(reader, 16); ControlRotation = val; }
        // Read shapes must match the write overloads. The directional axis comes back as a
        // two-component vector, while the input vectors, velocity, acceleration and stride
        // direction come back as three-component vectors.
        if ((mask & 0x4ul) != 0) { var val = Quantization.ReadHalfVector2(reader); DirectionalAxis = val; }
        if ((mask & 0x8ul) != 0) { var val = Quantization.ReadHalf(reader); DirectionalAxisLength = val; }
        if ((mask & 0x10ul) != 0) { var val = Quantization.ReadHalfVector3(reader); ControlInputVector = val; }
        if ((mask & 0x20ul) != 0) { var val = Quantization.ReadHalfVector3(reader); LastControlInputVector = val; }
        if ((mask & 0x40ul) != 0) { var val = Quantization.ReadHalf(reader); TurnInPlaceAngleThreshold = val; }
        if ((mask & 0x80ul) != 0) { var val = Quantization.ReadHalf(reader); ActorForwardPoseOffset = val; }
        if ((mask & 0x100ul) != 0) { var val = Quantization.ReadVector3(reader, -1_048_576.0f, 1_048_576.0f, 24); LookAtPoint = val; }
        if ((mask & 0x200ul) != 0) { var val = Quantization.ReadHalf(reader); YawRotationDelta = val; }
        if ((mask & 0x400ul) != 0) { var val = Quantization.ReadHalf(reader); RotationRate = val; }
        if ((mask & 0x800ul) != 0) { var val = Quantization.ReadHalf(reader); AnalogInputModifier = val; }
        if ((mask & 0x1000ul) != 0) { var val = Quantization.ReadHalfVector3(reader); Velocity = val; }
        if ((mask & 0x2000ul) != 0) { var val = Quantization.ReadHalfVector3(reader); Acceleration = val; }
        if ((mask & 0x4000ul) != 0) { var val = Quantization.ReadHalf(reader); CurrentOrientationAngle = val; }
        if ((mask & 0x8000ul) != 0) { var val = Quantization.ReadFloat(reader, 0.0f, 1.0f, 8); StartPoseAlpha = val; }
        if ((mask & 0x10000ul) != 0) { var val = Quantization.ReadFloat(reader, 0.0f, 1.0f, 8); LeanPoseAlpha = val; }
        if ((mask & 0x20000ul) != 0) { var val = Quantization.ReadHalf(reader); LeanVertical = val; }
        if ((mask & 0x40000ul) != 0) { var val = Quantization.ReadHalf(reader); LeanHorizontal = val; }
        if ((mask & 0x80000ul) != 0) { var val = Quantization.ReadHalf(reader); UpperBodyAngle = val; }
        if ((mask & 0x100000ul) != 0) { var val = Quantization.ReadHalf(reader); HorizontalSpeed = val; }
        if ((mask & 0x200000ul) != 0) { var val = Quantization.ReadHalf(reader); VerticalSpeed = val; }
        if ((mask & 0x400000ul) != 0) { var val = Quantization.ReadHalf(reader); StrideScale = val; }
        if ((mask & 0x800000ul) != 0) { var val = Quantization.ReadHalf(reader); ClampedAxis = val; }
        if ((mask & 0x1000000ul) != 0) { var val = Quantization.ReadHalf(reader); MinMaxForwardAngle = val; }
        if ((mask & 0x2000000ul) != 0) { var val = Quantization.ReadHalf(reader); MinMaxBackwardAngle = val; }
        if ((mask & 0x4000000ul) != 0) { var val = Quantization.ReadHalf(reader); CombatLeanVertical = val; }
        if ((mask & 0x8000000ul) != 0) { var val = Quantization.ReadHalf(reader); CombatLeanHorizontal = val; }
        if ((mask & 0x10000000ul) != 0) { var val = Quantization.ReadHalfVector3(reader); StrideDirection = val; }
        if ((mask & 0x20000000ul) != 0) { var val = Quantization.ReadHalf(reader); StandingLocomotionPlayRate = val; }
        if ((mask & 0x40000000ul) != 0) { var val = Quantization.ReadHalf(reader); StandingLocomotionSpeed = val; }
        if ((mask & 0x80000000ul) != 0) { var val = Quantization.ReadHalf(reader); SneakingLocomotionPlayRate = val; }
        if ((mask & 0x100000000ul) != 0) { var val = Quantization.ReadHalf(reader); SneakingLocomotionSpeed = val; }
        // Last in the stream. With the mask 0x200000000 alone, the delta is the eight-byte mask
        // plus this four-byte value.
        if ((mask & 0x200000000ul) != 0) { var val = reader.GetUInt(); SampleTime = val; }
    }
}
