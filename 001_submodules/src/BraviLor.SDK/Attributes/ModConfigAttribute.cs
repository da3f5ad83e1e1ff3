namespace BraviLor.SDK.Attributes;

/// <summary>Marks a class as a mod's configuration, read from the named file.</summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class ModConfigAttribute : Attribute
{
    public ModConfigAttribute(string name)
    {
        Name = name;
    }

    public string Name { get; }
}
