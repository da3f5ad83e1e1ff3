namespace BraviLor.SDK.Attributes;

/// <summary>Declares a struct as an archetype: a kind of entity with its components.</summary>
[AttributeUsage(AttributeTargets.Struct)]
public sealed class ArchetypeAttribute : Attribute
{
    public Replication Replication { get; set; }

    public bool Networked { get; set; } = true;
}
