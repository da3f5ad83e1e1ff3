// Stand-in for BraviLor.Api.Multiplayer.Serialization.QuantizeAttribute: tells the generator to send a field as a
// fixed-point number of the given precision within [min, max].
namespace BraviLor.Api.Multiplayer.Serialization;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class QuantizeAttribute : Attribute
{
    public QuantizeAttribute(float min, float max, int precision) { }
}
