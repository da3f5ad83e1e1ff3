// Stand-in for BraviLor.Api.ECS.Registry.IPlayerComponentRegistry: collects the components every player entity is created with.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public interface IPlayerComponentRegistry
{
    void RegisterComponent<T>(T component = default) where T : struct, IComponent;
}
