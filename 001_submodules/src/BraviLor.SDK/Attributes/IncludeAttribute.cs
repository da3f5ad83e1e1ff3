namespace BraviLor.SDK.Attributes;

/// <summary>Includes a mixin's components in an archetype, its members optionally prefixed.</summary>
[AttributeUsage(AttributeTargets.Struct, AllowMultiple = true)]
public sealed class IncludeAttribute : Attribute
{
    public IncludeAttribute(Type mixin, string prefix = "")
    {
        Mixin = mixin;
        Prefix = prefix;
    }

    public Type Mixin { get; }

    public string Prefix { get; }
}
