namespace BraviLor.SDK.Archetypes;

/// <summary>An archetype whose entities can be looked up by a key of type <typeparamref name="TKey"/>.</summary>
public interface IIndexed<TKey>
{
}
