// Stand-in for BraviLor.Api.ECS.Components.MappingComponent<T>: the game object an entity is mapped to (0 = none).
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Components;

public struct MappingComponent<T>(T gameObject) : IComponent where T : unmanaged
{
    public T GameObject = gameObject;
}
