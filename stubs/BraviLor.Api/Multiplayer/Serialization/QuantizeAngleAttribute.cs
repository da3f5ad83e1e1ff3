// Stand-in for BraviLor.Api.Multiplayer.Serialization.QuantizeAngleAttribute: tells the generator to send an angle
// field (radians) as a fixed-point turn fraction of the given precision.
namespace BraviLor.Api.Multiplayer.Serialization;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class QuantizeAngleAttribute : Attribute
{
    public QuantizeAngleAttribute(int precision) { }
}
