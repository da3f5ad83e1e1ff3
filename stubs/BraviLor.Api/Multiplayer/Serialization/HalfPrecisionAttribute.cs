// Stand-in for BraviLor.Api.Multiplayer.Serialization.HalfPrecisionAttribute: tells the generator to send a field as
// half-precision floats.
namespace BraviLor.Api.Multiplayer.Serialization;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class HalfPrecisionAttribute : Attribute
{
}
