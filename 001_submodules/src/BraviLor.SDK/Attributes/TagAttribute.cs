namespace BraviLor.SDK.Attributes;

/// <summary>Adds a tag to every entity created as the archetype.</summary>
[AttributeUsage(AttributeTargets.Struct, AllowMultiple = true)]
public sealed class TagAttribute : Attribute
{
    public TagAttribute(Type tag)
    {
        Tag = tag;
    }

    public Type Tag { get; }
}
