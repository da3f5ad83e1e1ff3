using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;

namespace BraviLor.SDK.Client;

/// <summary>
/// The archetypes the client knows by the id the relay names them with (the hash of the archetype's name), each with
/// the components an entity of it carries: its own, then the mixins other assemblies add, then its tags.
/// </summary>
public sealed class ClientShapes : IArchetypeShapes
{
    private readonly Dictionary<ArchetypeId, (Type Archetype, HashSet<Type> Components)> _shapes = new();

    public int Count => _shapes.Count;

    public bool TryGet(ArchetypeId id, out Type archetype, out IReadOnlyCollection<Type> components)
    {
        if (_shapes.TryGetValue(id, out var shape))
        {
            (archetype, components) = (shape.Archetype, shape.Components);
            return true;
        }
        (archetype, components) = (null!, []);
        return false;
    }

    public bool TryGetComponents(ArchetypeId archetype, out IReadOnlyCollection<Type> components) =>
        TryGet(archetype, out _, out components);

    internal void Map(Type archetype, IEnumerable<Type> components) =>
        _shapes[ArchetypeId.Of(archetype.Name)] = (archetype, components.ToHashSet());

    internal void Add(Type archetype, IEnumerable<Type> components)
    {
        if (_shapes.TryGetValue(ArchetypeId.Of(archetype.Name), out var shape))
            shape.Components.UnionWith(components);
    }

    internal IEnumerable<Type> Archetypes => _shapes.Values.Select(s => s.Archetype);
}
