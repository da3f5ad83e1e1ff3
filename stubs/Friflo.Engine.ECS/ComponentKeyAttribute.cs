// Stand-in for Friflo.Engine.ECS.ComponentKeyAttribute: the key a component type is serialized under.
namespace Friflo.Engine.ECS;

[AttributeUsage(AttributeTargets.Struct | AttributeTargets.Class)]
public sealed class ComponentKeyAttribute : Attribute
{
    public ComponentKeyAttribute(string? key) { Key = key; }

    public string? Key { get; }
}
