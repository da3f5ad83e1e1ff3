// Stand-in for BraviLor.Api.Attributes.BoolNativeAccessMethodsAttribute: a byte field the generator exposes as a bool.
namespace BraviLor.Api.Attributes;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public sealed class BoolNativeAccessMethodsAttribute : Attribute
{
}
