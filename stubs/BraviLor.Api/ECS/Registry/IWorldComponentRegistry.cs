// Stand-in for BraviLor.Api.ECS.Registry.IWorldComponentRegistry: collects the components every world entity is created with.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public interface IWorldComponentRegistry
{
    void RegisterComponent<T>(T component = default) where T : struct, IComponent;
}
