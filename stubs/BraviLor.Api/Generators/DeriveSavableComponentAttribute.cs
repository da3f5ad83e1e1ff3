// Stand-in for BraviLor.Api.Generators.DeriveSavableComponentAttribute: marks a component whose save code a
// source generator writes (the generated parts are checked in by hand here).
namespace BraviLor.Api.Generators;

[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class, AllowMultiple = true)]
public sealed class DeriveSavableComponentAttribute : Attribute
{
}
