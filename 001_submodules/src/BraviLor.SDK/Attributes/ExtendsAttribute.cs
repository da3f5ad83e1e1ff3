namespace BraviLor.SDK.Attributes;

/// <summary>Adds a mixin's components to another assembly's archetype.</summary>
[AttributeUsage(AttributeTargets.Struct, AllowMultiple = true)]
public sealed class ExtendsAttribute : Attribute
{
    public ExtendsAttribute(Type archetype, string prefix = "")
    {
        Archetype = archetype;
        Prefix = prefix;
    }

    public Type Archetype { get; }

    public string Prefix { get; }
}
