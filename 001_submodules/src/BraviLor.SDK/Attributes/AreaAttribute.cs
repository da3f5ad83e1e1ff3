namespace BraviLor.SDK.Attributes;

/// <summary>Marks the networked event member naming the area the event happens in.</summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
public sealed class AreaAttribute : Attribute
{
}
