namespace BraviLor.SDK.Archetypes;

/// <summary>
/// The archetypes declared by loaded assemblies, with the mixins and tags other assemblies add to them. An entity
/// created as an archetype gets all of these components.
/// </summary>
public static class ArchetypeRegistry
{
    private static readonly object Gate = new();
    private static readonly HashSet<Type> Declared = new();
    private static readonly Dictionary<Type, List<ComponentSet>> Extensions = new();
    private static readonly Dictionary<Type, List<Type>> Tags = new();

    public static void Declare(Type archetype)
    {
        lock (Gate)
            Declared.Add(archetype);
    }

    public static void Extend(Type underlying, Type mixin, ComponentSet components)
    {
        lock (Gate)
        {
            if (!Extensions.TryGetValue(underlying, out List<ComponentSet>? sets))
                Extensions[underlying] = sets = new List<ComponentSet>();
            if (!sets.Contains(components))
                sets.Add(components);
        }
    }

    public static void Tag(Type archetype, params Type[] tags)
    {
        lock (Gate)
        {
            if (!Tags.TryGetValue(archetype, out List<Type>? list))
                Tags[archetype] = list = new List<Type>();
            list.AddRange(tags.Except(list));
        }
    }

    /// <summary>The archetypes declared so far.</summary>
    internal static IReadOnlyList<Type> Archetypes()
    {
        lock (Gate)
            return Declared.ToList();
    }

    /// <summary>The mixin components other assemblies added to an archetype.</summary>
    internal static IReadOnlyList<ComponentSet> ExtensionsOf(Type archetype)
    {
        lock (Gate)
            return Extensions.TryGetValue(archetype, out List<ComponentSet>? sets) ? sets.ToList() : [];
    }

    /// <summary>The tags an archetype was given.</summary>
    internal static IReadOnlyList<Type> TagsOf(Type archetype)
    {
        lock (Gate)
            return Tags.TryGetValue(archetype, out List<Type>? tags) ? tags.ToList() : [];
    }

    /// <summary>The components of every archetype declared and every mixin added so far.</summary>
    internal static IReadOnlyList<Type> KnownComponents()
    {
        lock (Gate)
        {
            return Declared
                .Select(archetype => ((IArchetypeQueryable)Activator.CreateInstance(archetype)!).Components)
                .Concat(Extensions.Values.SelectMany(sets => sets))
                .SelectMany(set => set.Types)
                .Distinct()
                .ToList();
        }
    }

    /// <summary>What an entity created as <typeparamref name="T"/> carries.</summary>
    internal static ComponentSet ComponentsOf<T>() where T : struct, IArchetypeQueryable
    {
        lock (Gate)
        {
            if (!Declared.Contains(typeof(T)))
                throw new InvalidOperationException(
                    $"{typeof(T).FullName} was never declared as an archetype, so no entity can be created as one.");

            List<ComponentSet> parts = [default(T).Components];
            if (Extensions.TryGetValue(typeof(T), out List<ComponentSet>? sets))
                parts.AddRange(sets);
            if (Tags.TryGetValue(typeof(T), out List<Type>? tags))
                parts.Add(ComponentSet.Of(tags.ToArray()));
            return ComponentSet.Archetype(true, parts.ToArray());
        }
    }
}
