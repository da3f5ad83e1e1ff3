// Stand-in for BraviLor.Api.ECS.Registry.INativeComponentRegistry: collects the component types the native side knows.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public interface INativeComponentRegistry
{
    void RegisterComponent<T>() where T : struct, IComponent;

    IReadOnlyList<Type> GetComponentTypes();
}
