// Stand-in for BraviLor.Api.Attributes.Core.MappedAttribute: how a component is mapped to game memory.
namespace BraviLor.Api.Attributes.Core;

[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class, AllowMultiple = true)]
public sealed class MappedAttribute : Attribute
{
    public MappedAttribute(MappedModes mode) { }
}
