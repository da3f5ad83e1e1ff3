// Stand-in for BraviLor.Api.ECS.Registry.ICellComponentRegistry: collects the components every cell entity is created with.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public interface ICellComponentRegistry
{
    void RegisterComponent<T>(T component = default) where T : struct, IComponent;
}
