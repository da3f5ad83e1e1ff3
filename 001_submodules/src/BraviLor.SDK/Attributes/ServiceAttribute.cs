namespace BraviLor.SDK.Attributes;

/// <summary>Marks a class as a service the service registry creates and starts.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ServiceAttribute : Attribute
{
}
