/*
 * Holds a character's locomotion and animation state (rotations, input axes, velocity, lean and
 * pose blend weights, locomotion rates) as an ECS component that the multiplayer layer can send
 * over the network. The struct is partial, and its INetworkedComponent members are left to the
 * generator behind DeriveINetworkedComponent, which requests both full and delta-tracked
 * serialization. Each property's NetworkField attribute picks its wire encoding, so values read on
 * the receiving side may differ from the sent ones by that encoding's precision.
 */
using JetBrains.Annotations;
using BraviLor.Api.Attributes;
using BraviLor.Api.Hints;
using BraviLor.Api.Hints.Attributes;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.Serialization;
using BraviLor.Api.Serialization;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent(SerializableMode.FullOnly | SerializableMode.DeltaTracking)]
[NativeComponent]
public partial struct AnimationMovementComponent : INetworkedComponent
{
    [NetworkField(QuantizationMode.Angle16)]
    public float ActorRotation { get; set; }

    [NetworkField(QuantizationMode.Angle16)]
    public float ControlRotation { get; set; }

    /// <summary>
    /// Changing any NetworkField mode, range or bit count alters the serialized layout, so sending
    /// and receiving peers must be built from the same definition of this struct.
    /// </summary>
    [NetworkField(QuantizationMode.Half)]
    public System.Numerics.Vector2 DirectionalAxis { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float DirectionalAxisLength { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public System.Numerics.Vector3 ControlInputVector { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public System.Numerics.Vector3 LastControlInputVector { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float TurnInPlaceAngleThreshold { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float ActorForwardPoseOffset { get; set; }

    /// <summary>
    /// A bounded normalized encoding is used here instead of Half. If the range from -1048576 to
    /// 1048576 (width 2097152) is split evenly over 24 bits, each step is 2097152 / 16777216 =
    /// 0.125 units.
    /// </summary>
    [NetworkField(-1048576.0f, 1048576.0f, 24, QuantizationMode.NormalizedFloat)]
    public System.Numerics.Vector3 LookAtPoint { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float YawRotationDelta { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float RotationRate { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float AnalogInputModifier { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public System.Numerics.Vector3 Velocity { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public System.Numerics.Vector3 Acceleration { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float CurrentOrientationAngle { get; set; }

    /// <summary>
    /// This blend weight is expected to lie between 0 and 1. With 8 bits split evenly, each step is
    /// 1/255, about 0.004, so an alpha of 0.5 comes back as roughly 0.498 or 0.502.
    /// </summary>
    [NetworkField(0.0f, 1.0f, 8, QuantizationMode.NormalizedFloat)]
    public float StartPoseAlpha { get; set; }

    /// <summary>
    /// Uses the same 0 to 1, 8-bit encoding as StartPoseAlpha.
    /// </summary>
    [NetworkField(0.0f, 1.0f, 8, QuantizationMode.NormalizedFloat)]
    public float LeanPoseAlpha { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float LeanVertical { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float LeanHorizontal { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float UpperBodyAngle { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float HorizontalSpeed { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float VerticalSpeed { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float StrideScale { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float ClampedAxis { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float MinMaxForwardAngle { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float MinMaxBackwardAngle { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float CombatLeanVertical { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float CombatLeanHorizontal { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public System.Numerics.Vector3 StrideDirection { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float StandingLocomotionPlayRate { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float StandingLocomotionSpeed { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float SneakingLocomotionPlayRate { get; set; }

    [NetworkField(QuantizationMode.Half)]
    public float SneakingLocomotionSpeed { get; set; }

    /// <summary>
    /// SampleTime is a uint and is the only property given no quantization mode, so it does not
    /// pass through any of the lossy float encodings above.
    /// </summary>
    [NetworkField]
    public uint SampleTime { get; set; }
}
