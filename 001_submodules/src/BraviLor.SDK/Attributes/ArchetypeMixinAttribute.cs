namespace BraviLor.SDK.Attributes;

/// <summary>Declares a struct as a mixin: components archetypes include or that extend them.</summary>
[AttributeUsage(AttributeTargets.Struct)]
public sealed class ArchetypeMixinAttribute : Attribute
{
    public ArchetypeMixinAttribute(Replication replication = Replication.None)
    {
        Replication = replication;
    }

    public Replication Replication { get; }
}
