// Stand-in for BraviLor.Api.ECS.Registry.GenerateMethodProxyAttribute: marks a registration the generator makes a
// native-callable proxy for.
namespace BraviLor.Api.ECS.Registry;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
public sealed class GenerateMethodProxyAttribute : Attribute
{
}
