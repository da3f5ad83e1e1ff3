namespace BraviLor.SDK.Attributes;

/// <summary>Marks a mixin property whose writes a client may predict.</summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class PredictableAttribute : Attribute
{
}
