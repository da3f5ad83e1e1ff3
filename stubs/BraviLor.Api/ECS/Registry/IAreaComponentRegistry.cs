// Stand-in for BraviLor.Api.ECS.Registry.IAreaComponentRegistry: collects the components every area entity is created with.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public interface IAreaComponentRegistry
{
    void RegisterComponent<T>(T component = default) where T : struct, IComponent;
}
