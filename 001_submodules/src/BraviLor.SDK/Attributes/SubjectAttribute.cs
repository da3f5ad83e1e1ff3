namespace BraviLor.SDK.Attributes;

/// <summary>Marks the networked event member naming the entity the event is about.</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class SubjectAttribute : Attribute
{
}
