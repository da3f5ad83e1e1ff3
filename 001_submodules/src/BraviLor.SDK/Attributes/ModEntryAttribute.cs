namespace BraviLor.SDK.Attributes;

/// <summary>Marks a mod's entry class.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ModEntryAttribute : Attribute
{
}
