// Stand-in for BraviLor.Api.ECS.Registry.PlayerComponentRegistry: keeps the components registered for player
// entities, in order, each with the value a new entity starts with.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public sealed class PlayerComponentRegistry : IPlayerComponentRegistry
{
    private readonly List<IComponent> _components = [];

    public IReadOnlyList<IComponent> Components => _components;

    public void RegisterComponent<T>(T component = default) where T : struct, IComponent => _components.Add(component);
}
