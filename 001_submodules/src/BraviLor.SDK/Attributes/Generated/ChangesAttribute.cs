namespace BraviLor.SDK.Attributes.Generated;

/// <summary>Names the field (<c>Mixin.Field.Member</c>) a generated write method changes.</summary>
[AttributeUsage(AttributeTargets.Method | AttributeTargets.Property, AllowMultiple = true)]
public sealed class ChangesAttribute : Attribute
{
    public ChangesAttribute(string field)
    {
        Field = field;
    }

    public string Field { get; }
}
