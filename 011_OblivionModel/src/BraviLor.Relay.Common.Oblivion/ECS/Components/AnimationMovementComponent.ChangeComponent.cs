/*
 * Adds two nested types to the partial AnimationMovementComponent struct: an empty Fields class
 * and a ChangeComponent struct that Friflo's ECS can attach to entities as a separate component.
 * ChangeComponent holds 34 public uint fields, each named after a movement value plus
 * "LastChanged". It has no methods, so nothing here sets, reads or compares them. A default
 * instance has every field at zero.
 */
using System.ComponentModel;
using System.Numerics;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components {
    public partial struct AnimationMovementComponent {
        public static partial class Fields {
        }
        /// <summary>
        /// EditorBrowsable(Never) hides the struct from IDE completion lists, but it stays public,
        /// so code that names it still compiles.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComponentKey("AnimationMovementComponent.ChangeComponent")]
        public struct ChangeComponent : Friflo.Engine.ECS.IComponent {
            /// <summary>
            /// As a struct, a copy taken out of an entity is separate from the stored component, so
            /// changes to the copy do not reach the entity.
            /// </summary>
            public uint ActorRotationLastChanged;
            public uint ControlRotationLastChanged;
            public uint DirectionalAxisLastChanged;
            public uint DirectionalAxisLengthLastChanged;
            public uint ControlInputVectorLastChanged;
            public uint LastControlInputVectorLastChanged;
            public uint TurnInPlaceAngleThresholdLastChanged;
            public uint ActorForwardPoseOffsetLastChanged;
            public uint LookAtPointLastChanged;
            public uint YawRotationDeltaLastChanged;
            public uint RotationRateLastChanged;
            public uint AnalogInputModifierLastChanged;
            public uint VelocityLastChanged;
            public uint AccelerationLastChanged;
            public uint CurrentOrientationAngleLastChanged;
            public uint StartPoseAlphaLastChanged;
            public uint LeanPoseAlphaLastChanged;
            public uint LeanVerticalLastChanged;
            public uint LeanHorizontalLastChanged;
            public uint UpperBodyAngleLastChanged;
            public uint HorizontalSpeedLastChanged;
            public uint VerticalSpeedLastChanged;
            public uint StrideScaleLastChanged;
            public uint ClampedAxisLastChanged;
            public uint MinMaxForwardAngleLastChanged;
            public uint MinMaxBackwardAngleLastChanged;
            public uint CombatLeanVerticalLastChanged;
            public uint CombatLeanHorizontalLastChanged;
            public uint StrideDirectionLastChanged;
            public uint StandingLocomotionPlayRateLastChanged;
            public uint StandingLocomotionSpeedLastChanged;
            public uint SneakingLocomotionPlayRateLastChanged;
            public uint SneakingLocomotionSpeedLastChanged;
            /// <summary>
            /// At 4 bytes per uint, the 34 fields take 136 bytes, and each added uint field adds 4
            /// more.
            /// </summary>
            public uint SampleTimeLastChanged;
        }
    }
}
