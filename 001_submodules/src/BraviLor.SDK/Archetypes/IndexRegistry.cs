/*
 * Register stores a finder for each pairing of shape and key type, bound to the indexed component
 * that holds the key. TryFind reads it back and lets the entity api do the search.
 */
using BraviLor.SDK.Entities;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Archetypes;

/// <summary>Which indexed component holds the lookup key of an archetype.</summary>
public static class IndexRegistry
{
    public static void Register<TShape, TKey, TComponent>()
        where TShape : struct, IArchetypeQueryable
        where TComponent : struct, IIndexedComponent<TKey>
    {
        // Registering the same shape and key again replaces the earlier finder. The lambda fixes
        // TComponent through the generic instantiation and captures nothing.
        Index<TShape, TKey>.Find = static (IEntityApi api, TKey key, out RawEntity entity) =>
            api.TryFindByIndex<TComponent, TKey>(key, out entity);
    }

    internal static bool TryFind<TShape, TKey>(IEntityApi api, TKey key, out RawEntity entity)
        where TShape : struct, IArchetypeQueryable
    {
        Finder<TKey> find = Index<TShape, TKey>.Find ?? throw new InvalidOperationException(
            $"{typeof(TShape).Name} has no index by {typeof(TKey).Name}.");
        return find(api, key, out entity);
    }

    private delegate bool Finder<TKey>(IEntityApi api, TKey key, out RawEntity entity);

    /// <summary>
    /// Each TShape and TKey pair gets its own closed static class, so a lookup is one field read,
    /// with no dictionary.
    /// </summary>
    private static class Index<TShape, TKey>
    {
        public static Finder<TKey>? Find;
    }
}
