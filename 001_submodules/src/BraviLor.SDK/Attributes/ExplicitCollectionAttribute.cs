namespace BraviLor.SDK.Attributes;

/// <summary>Names a collection field of an archetype's or mixin's explicit component.</summary>
[AttributeUsage(AttributeTargets.Struct, AllowMultiple = true)]
public sealed class ExplicitCollectionAttribute : Attribute
{
    public ExplicitCollectionAttribute(string member)
    {
        Member = member;
    }

    public string Member { get; }
}
