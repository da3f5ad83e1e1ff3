/*
 * Holds a networked snapshot of an actor's animation movement state as one plain struct of
 * rotations, input vectors, speeds, lean values, locomotion rates and a sample time. The struct is
 * partial, and its attributes ask for a derived networked-component implementation using the Half
 * and Delta serialization modes. Quantized attributes set value ranges and bit widths for the
 * rotation, look-at and pose-alpha fields.
 */
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Numerics;
using BraviLor.Native;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Network representation of the engine's AnimationMovementComponent (Oblivion
/// Remastered).
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.Half | SerializableMode.Delta, false)]
[NativeComponent(false, false)]
public partial struct AnimationMovementComponent : IOwnershipBased, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable {
    /// <summary>
    /// The range −π to π in 16 bits gives 65,536 levels, so one step is about 0.000096 radians (2π
    /// / 65,535).
    /// </summary>
    [Quantized(-3.14159274f, 3.14159274f, bits: 16)]
    private float _actorRotation;

    /// <summary>
    /// Uses the same range and precision as the actor rotation.
    /// </summary>
    [Quantized(-3.14159274f, 3.14159274f, bits: 16)]
    private float _controlRotation;

    private Vector2 _directionalAxis;

    private float _directionalAxisLength;

    private Vector3 _controlInputVector;

    private Vector3 _lastControlInputVector;

    private float _turnInPlaceAngleThreshold;

    private float _actorForwardPoseOffset;

    /// <summary>
    /// Each axis spans ±1,048,576 in 24 bits, so one step is about 0.125 units (2,097,152 /
    /// 16,777,215).
    /// </summary>
    [Quantized(-1048576f, 1048576f, bits: 24)]
    private Vector3 _lookAtPoint;

    private float _yawRotationDelta;

    private float _rotationRate;

    private float _analogInputModifier;

    /// <summary>
    /// Velocity and acceleration carry no Quantized attribute, unlike the rotations and look-at
    /// point.
    /// </summary>
    private Vector3 _velocity;

    private Vector3 _acceleration;

    private float _currentOrientationAngle;

    /// <summary>
    /// The range is 0 to 1, and no bit count is given, so the attribute's default applies.
    /// </summary>
    [Quantized(0f, 1f)]
    private float _startPoseAlpha;

    /// <summary>
    /// Shares the 0 to 1 quantization range of the start pose alpha.
    /// </summary>
    [Quantized(0f, 1f)]
    private float _leanPoseAlpha;

    private float _leanVertical;

    private float _leanHorizontal;

    private float _upperBodyAngle;

    private float _horizontalSpeed;

    private float _verticalSpeed;

    private float _strideScale;

    private float _clampedAxis;

    private float _minMaxForwardAngle;

    private float _minMaxBackwardAngle;

    private float _combatLeanVertical;

    private float _combatLeanHorizontal;

    private Vector3 _strideDirection;

    private float _standingLocomotionPlayRate;

    private float _standingLocomotionSpeed;

    private float _sneakingLocomotionPlayRate;

    private float _sneakingLocomotionSpeed;

    private uint _sampleTime;
}
