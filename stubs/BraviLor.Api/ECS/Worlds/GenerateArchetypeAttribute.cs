// Stand-in for BraviLor.Api.ECS.Worlds.GenerateArchetypeAttribute: marks a method building an archetype the generator
// makes a typed shape for.
namespace BraviLor.Api.ECS.Worlds;

[AttributeUsage(AttributeTargets.Method, AllowMultiple = true)]
public sealed class GenerateArchetypeAttribute : Attribute
{
}
