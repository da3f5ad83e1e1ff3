/*
 * Builds a shared, static table of 34 field descriptors for AnimationMovementComponent, one per
 * movement and animation value. Each descriptor bundles a numeric index, a getter, a direct
 * setter, a setter that forwards the value and an extra argument to the matching _SetFromApi
 * method, and a test of one bit in _apiMask. In every entry the index equals the bit position the
 * test reads, so index n and 1UL << n refer to the same value, running from 0 for ActorRotation to
 * 33 for SampleTime. The direct setter assigns the property itself, while the third delegate goes
 * through the per-value method, so callers must pick the one whose handling they need. The Fields
 * class is hidden from editor completion by EditorBrowsableState.Never.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

using System.ComponentModel;
using System.Numerics;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;

public partial struct AnimationMovementComponent : IOwnershipBased, IMappingContext<Entity>, INetworkedComponent, IReadyComponent, Friflo.Engine.ECS.IComponent, INetSerializable
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static partial class Fields
    {
        /// <summary>
        /// ActorRotation holds index 0, and its test masks _apiMask with 1UL &lt;&lt; 0, which is
        /// 1, so it is true exactly when the lowest bit is set. The direct setter takes the
        /// component by ref, so the assignment changes the caller's struct instead of a copy.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> ActorRotation = new(
            0,
            c => c.ActorRotation,
            (ref c, v) => c.ActorRotation = v,
            (ref c, v, e) => c.ActorRotation_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 0)) != 0
        );

        /// <summary>
        /// Index 1 tests bit value 2. An _apiMask of 3 (binary 11) makes both this entry and
        /// ActorRotation report true.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> ControlRotation = new(
            1,
            c => c.ControlRotation,
            (ref c, v) => c.ControlRotation = v,
            (ref c, v, e) => c.ControlRotation_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 1)) != 0
        );

        /// <summary>
        /// DirectionalAxis is the only Vector2 entry. Its index 2 tests bit value 4.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, Vector2> DirectionalAxis = new(
            2,
            c => c.DirectionalAxis,
            (ref c, v) => c.DirectionalAxis = v,
            (ref c, v, e) => c.DirectionalAxis_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 2)) != 0
        );

        /// <summary>
        /// Index 3 tests bit value 8. Every entry passes five arguments in the same order: index,
        /// getter, direct setter, API setter, bit test. A new entry must keep that order and use an
        /// unused index.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> DirectionalAxisLength = new(
            3,
            c => c.DirectionalAxisLength,
            (ref c, v) => c.DirectionalAxisLength = v,
            (ref c, v, e) => c.DirectionalAxisLength_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 3)) != 0
        );

        /// <summary>
        /// ControlInputVector is the first of six Vector3 entries. Index 4 tests bit value 16.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, Vector3> ControlInputVector = new(
            4,
            c => c.ControlInputVector,
            (ref c, v) => c.ControlInputVector = v,
            (ref c, v, e) => c.ControlInputVector_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 4)) != 0
        );

        /// <summary>
        /// Index 5 is paired with shift 5. The index and the shift amount are written separately in
        /// each entry, so changing one without the other makes the descriptor report another
        /// value's bit.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, Vector3> LastControlInputVector = new(
            5,
            c => c.LastControlInputVector,
            (ref c, v) => c.LastControlInputVector = v,
            (ref c, v, e) => c.LastControlInputVector_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 5)) != 0
        );

        /// <summary>
        /// Index 6 tests bit value 64.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> TurnInPlaceAngleThreshold = new(
            6,
            c => c.TurnInPlaceAngleThreshold,
            (ref c, v) => c.TurnInPlaceAngleThreshold = v,
            (ref c, v, e) => c.TurnInPlaceAngleThreshold_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 6)) != 0
        );

        /// <summary>
        /// Index 7 completes the low byte. An _apiMask of 255 marks every entry from ActorRotation
        /// through ActorForwardPoseOffset.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> ActorForwardPoseOffset = new(
            7,
            c => c.ActorForwardPoseOffset,
            (ref c, v) => c.ActorForwardPoseOffset = v,
            (ref c, v, e) => c.ActorForwardPoseOffset_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 7)) != 0
        );

        /// <summary>
        /// LookAtPoint is a Vector3 at index 8, and its test reads bit value 256.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, Vector3> LookAtPoint = new(
            8,
            c => c.LookAtPoint,
            (ref c, v) => c.LookAtPoint = v,
            (ref c, v, e) => c.LookAtPoint_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 8)) != 0
        );

        /// <summary>
        /// Index 9 tests bit value 512.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> YawRotationDelta = new(
            9,
            c => c.YawRotationDelta,
            (ref c, v) => c.YawRotationDelta = v,
            (ref c, v, e) => c.YawRotationDelta_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 9)) != 0
        );

        /// <summary>
        /// Index 10 tests bit value 1024.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> RotationRate = new(
            10,
            c => c.RotationRate,
            (ref c, v) => c.RotationRate = v,
            (ref c, v, e) => c.RotationRate_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 10)) != 0
        );

        /// <summary>
        /// Index 11 tests bit value 2048.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> AnalogInputModifier = new(
            11,
            c => c.AnalogInputModifier,
            (ref c, v) => c.AnalogInputModifier = v,
            (ref c, v, e) => c.AnalogInputModifier_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 11)) != 0
        );

        /// <summary>
        /// Velocity is a Vector3 at index 12, with bit value 4096. It is tested independently of
        /// Acceleration at the next bit.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, Vector3> Velocity = new(
            12,
            c => c.Velocity,
            (ref c, v) => c.Velocity = v,
            (ref c, v, e) => c.Velocity_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 12)) != 0
        );

        /// <summary>
        /// Acceleration is a Vector3 at index 13, with bit value 8192.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, Vector3> Acceleration = new(
            13,
            c => c.Acceleration,
            (ref c, v) => c.Acceleration = v,
            (ref c, v, e) => c.Acceleration_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 13)) != 0
        );

        /// <summary>
        /// Index 14 tests bit value 16384.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> CurrentOrientationAngle = new(
            14,
            c => c.CurrentOrientationAngle,
            (ref c, v) => c.CurrentOrientationAngle = v,
            (ref c, v, e) => c.CurrentOrientationAngle_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 14)) != 0
        );

        /// <summary>
        /// Index 15 tests bit value 32768, the last of the lowest sixteen bits. An _apiMask of
        /// 0xFFFF marks entries 0 through 15.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> StartPoseAlpha = new(
            15,
            c => c.StartPoseAlpha,
            (ref c, v) => c.StartPoseAlpha = v,
            (ref c, v, e) => c.StartPoseAlpha_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 15)) != 0
        );

        /// <summary>
        /// Index 16 tests bit value 65536.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> LeanPoseAlpha = new(
            16,
            c => c.LeanPoseAlpha,
            (ref c, v) => c.LeanPoseAlpha = v,
            (ref c, v, e) => c.LeanPoseAlpha_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 16)) != 0
        );

        /// <summary>
        /// LeanVertical holds bit 17, separate from CombatLeanVertical at bit 26, so setting one
        /// bit says nothing about the other.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> LeanVertical = new(
            17,
            c => c.LeanVertical,
            (ref c, v) => c.LeanVertical = v,
            (ref c, v, e) => c.LeanVertical_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 17)) != 0
        );

        /// <summary>
        /// LeanHorizontal holds bit 18, separate from CombatLeanHorizontal at bit 27.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> LeanHorizontal = new(
            18,
            c => c.LeanHorizontal,
            (ref c, v) => c.LeanHorizontal = v,
            (ref c, v, e) => c.LeanHorizontal_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 18)) != 0
        );

        /// <summary>
        /// Index 19 tests bit value 524288.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> UpperBodyAngle = new(
            19,
            c => c.UpperBodyAngle,
            (ref c, v) => c.UpperBodyAngle = v,
            (ref c, v, e) => c.UpperBodyAngle_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 19)) != 0
        );

        /// <summary>
        /// HorizontalSpeed at bit 20 and VerticalSpeed at bit 21 are tested one at a time.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> HorizontalSpeed = new(
            20,
            c => c.HorizontalSpeed,
            (ref c, v) => c.HorizontalSpeed = v,
            (ref c, v, e) => c.HorizontalSpeed_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 20)) != 0
        );

        /// <summary>
        /// Index 21 tests bit value 2097152.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> VerticalSpeed = new(
            21,
            c => c.VerticalSpeed,
            (ref c, v) => c.VerticalSpeed = v,
            (ref c, v, e) => c.VerticalSpeed_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 21)) != 0
        );

        /// <summary>
        /// Index 22 tests bit value 4194304.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> StrideScale = new(
            22,
            c => c.StrideScale,
            (ref c, v) => c.StrideScale = v,
            (ref c, v, e) => c.StrideScale_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 22)) != 0
        );

        /// <summary>
        /// Index 23 tests bit value 8388608, completing the low three bytes.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> ClampedAxis = new(
            23,
            c => c.ClampedAxis,
            (ref c, v) => c.ClampedAxis = v,
            (ref c, v, e) => c.ClampedAxis_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 23)) != 0
        );

        /// <summary>
        /// MinMaxForwardAngle at bit 24 and MinMaxBackwardAngle at bit 25 each report only their
        /// own bit.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> MinMaxForwardAngle = new(
            24,
            c => c.MinMaxForwardAngle,
            (ref c, v) => c.MinMaxForwardAngle = v,
            (ref c, v, e) => c.MinMaxForwardAngle_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 24)) != 0
        );

        /// <summary>
        /// Index 25 tests bit value 33554432.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> MinMaxBackwardAngle = new(
            25,
            c => c.MinMaxBackwardAngle,
            (ref c, v) => c.MinMaxBackwardAngle = v,
            (ref c, v, e) => c.MinMaxBackwardAngle_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 25)) != 0
        );

        /// <summary>
        /// Index 26 is the combat counterpart slot, tested separately from LeanVertical.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> CombatLeanVertical = new(
            26,
            c => c.CombatLeanVertical,
            (ref c, v) => c.CombatLeanVertical = v,
            (ref c, v, e) => c.CombatLeanVertical_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 26)) != 0
        );

        /// <summary>
        /// Index 27 tests bit value 134217728.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> CombatLeanHorizontal = new(
            27,
            c => c.CombatLeanHorizontal,
            (ref c, v) => c.CombatLeanHorizontal = v,
            (ref c, v, e) => c.CombatLeanHorizontal_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 27)) != 0
        );

        /// <summary>
        /// StrideDirection is the last of the six Vector3 entries, at index 28.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, Vector3> StrideDirection = new(
            28,
            c => c.StrideDirection,
            (ref c, v) => c.StrideDirection = v,
            (ref c, v, e) => c.StrideDirection_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 28)) != 0
        );

        /// <summary>
        /// Index 29 tests bit value 536870912.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> StandingLocomotionPlayRate = new(
            29,
            c => c.StandingLocomotionPlayRate,
            (ref c, v) => c.StandingLocomotionPlayRate = v,
            (ref c, v, e) => c.StandingLocomotionPlayRate_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 29)) != 0
        );

        /// <summary>
        /// Index 30 tests bit value 1073741824.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> StandingLocomotionSpeed = new(
            30,
            c => c.StandingLocomotionSpeed,
            (ref c, v) => c.StandingLocomotionSpeed = v,
            (ref c, v, e) => c.StandingLocomotionSpeed_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 30)) != 0
        );

        /// <summary>
        /// Index 31 gives 1UL &lt;&lt; 31 = 2147483648, the top bit of 32. Written as an int, 1
        /// &lt;&lt; 31 would be negative, but the UL suffix keeps it positive and 64-bit.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> SneakingLocomotionPlayRate = new(
            31,
            c => c.SneakingLocomotionPlayRate,
            (ref c, v) => c.SneakingLocomotionPlayRate = v,
            (ref c, v, e) => c.SneakingLocomotionPlayRate_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 31)) != 0
        );

        /// <summary>
        /// From here the UL suffix is required: 1UL &lt;&lt; 32 = 4294967296. An int 1 &lt;&lt; 32
        /// would mask the shift count to 0 and test ActorRotation's bit instead.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, float> SneakingLocomotionSpeed = new(
            32,
            c => c.SneakingLocomotionSpeed,
            (ref c, v) => c.SneakingLocomotionSpeed = v,
            (ref c, v, e) => c.SneakingLocomotionSpeed_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 32)) != 0
        );

        /// <summary>
        /// SampleTime is the only uint entry and has the highest index, 33, with bit value
        /// 8589934592. Shift counts on a ulong are masked to six bits, so an index of 64 would test
        /// bit 0 again. Bits 34 through 63 are unused by this table.
        /// </summary>
        public static readonly Field<AnimationMovementComponent, uint> SampleTime = new(
            33,
            c => c.SampleTime,
            (ref c, v) => c.SampleTime = v,
            (ref c, v, e) => c.SampleTime_SetFromApi(v, e),
            c => (c._apiMask & (1UL << 33)) != 0
        );
    }
}
