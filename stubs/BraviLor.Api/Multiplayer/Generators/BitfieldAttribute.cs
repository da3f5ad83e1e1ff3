// Stand-in for BraviLor.Api.Multiplayer.Generators.BitfieldAttribute: a generator hint on a component field.
namespace BraviLor.Api.Multiplayer.Generators;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class BitfieldAttribute : Attribute
{
    public BitfieldAttribute(BitfieldSettings settings) { }
}
