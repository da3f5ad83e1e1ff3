// Stand-in for BraviLor.Api.Attributes.DeriveNativeBindingAttribute: marks a partial NativeBinding struct whose
// target, function table checks and forwarding methods a generator writes (here they are written by hand).
namespace BraviLor.Api.Attributes;

[AttributeUsage(AttributeTargets.Struct)]
public sealed class DeriveNativeBindingAttribute : Attribute;
