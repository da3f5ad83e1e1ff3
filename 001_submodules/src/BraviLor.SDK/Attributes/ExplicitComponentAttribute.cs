namespace BraviLor.SDK.Attributes;

/// <summary>Names the component an archetype or mixin stores its state in.</summary>
[AttributeUsage(AttributeTargets.Struct, AllowMultiple = true)]
public sealed class ExplicitComponentAttribute : Attribute
{
    public ExplicitComponentAttribute(Type component)
    {
        Component = component;
    }

    public Type Component { get; }
}
