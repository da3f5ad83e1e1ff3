namespace BraviLor.SDK.Attributes;

/// <summary>Marks a class whose methods handle networked events.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class EventsAttribute : Attribute
{
}
