namespace BraviLor.SDK.Attributes;

/// <summary>Marks the member an archetype is looked up by.</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class IndexAttribute : Attribute
{
}
