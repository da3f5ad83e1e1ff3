// Stand-in for BraviLor.Api.ECS.Worlds.ArchetypeBuilder: collects the component types of an archetype, in order, each
// with the value a new entity of it starts with (none: the type's default), and whether its entities are replicated
// to the clients.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Worlds;

public sealed class ArchetypeBuilder
{
    private readonly List<(Type Type, IComponent? Value)> _components = [];

    public IReadOnlyList<(Type Type, IComponent? Value)> Components => _components;

    public bool IsReplicated { get; private set; } = true;

    public ArchetypeBuilder Add<T>() where T : struct, IComponent
    {
        _components.Add((typeof(T), null));
        return this;
    }

    public ArchetypeBuilder Add<T>(T value) where T : struct, IComponent
    {
        _components.Add((typeof(T), value));
        return this;
    }

    // The archetype's entities stay on the server
    public ArchetypeBuilder Unreplicated()
    {
        IsReplicated = false;
        return this;
    }
}
