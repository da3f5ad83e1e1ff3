namespace BraviLor.SDK.Attributes;

/// <summary>Includes every component of another archetype, so the archetype converts to it.</summary>
[AttributeUsage(AttributeTargets.Struct, AllowMultiple = true)]
public sealed class IncludeArchetypeAttribute : Attribute
{
    public IncludeArchetypeAttribute(Type archetype)
    {
        Archetype = archetype;
    }

    public Type Archetype { get; }
}
