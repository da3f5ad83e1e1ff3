namespace BraviLor.SDK.Archetypes;

/// <summary>A full entity kind that can be created; mixins add to it.</summary>
public interface IArchetype : IArchetypeQueryable
{
}
