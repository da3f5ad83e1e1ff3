// Stand-in for BraviLor.Api.Attributes.Core.MemoryAttribute<T>: the game-memory type a mapped field is read as.
namespace BraviLor.Api.Attributes.Core;

[AttributeUsage(AttributeTargets.Field | AttributeTargets.Property, AllowMultiple = true)]
public sealed class MemoryAttribute<T> : Attribute
{
}
