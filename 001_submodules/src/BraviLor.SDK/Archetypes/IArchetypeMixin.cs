namespace BraviLor.SDK.Archetypes;

/// <summary>A set of components that extends archetypes and can be queried on its own.</summary>
public interface IArchetypeMixin : IArchetypeQueryable
{
}
