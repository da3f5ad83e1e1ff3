/*
 * Byte-sized scaling policy, with Unset at 0 and BlendedLevel at 1.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum ScalingPolicy : byte
{
    Unset = 0,
    BlendedLevel,
}
