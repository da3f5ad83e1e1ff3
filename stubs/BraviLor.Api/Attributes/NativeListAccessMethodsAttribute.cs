// Stand-in for BraviLor.Api.Attributes.NativeListAccessMethodsAttribute: a list field the generator exposes by methods.
namespace BraviLor.Api.Attributes;

[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
public sealed class NativeListAccessMethodsAttribute : Attribute
{
}
