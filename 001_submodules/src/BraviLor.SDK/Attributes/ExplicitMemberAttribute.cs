namespace BraviLor.SDK.Attributes;

/// <summary>Binds an archetype property to a field of its explicit component.</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class ExplicitMemberAttribute : Attribute
{
    public ExplicitMemberAttribute(string field)
    {
        Field = field;
    }

    public string Field { get; }
}
