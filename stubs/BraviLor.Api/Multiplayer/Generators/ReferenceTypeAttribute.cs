// Stand-in for BraviLor.Api.Multiplayer.Generators.ReferenceTypeAttribute: a generator hint naming what a field refers to.
namespace BraviLor.Api.Multiplayer.Generators;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class ReferenceTypeAttribute : Attribute
{
    public ReferenceTypeAttribute(Type type) { }
}
