// Stand-in for BraviLor.Api.ECS.Registry.INativeComponentRegistry: collects the component types the native side knows,
// and the interop event types the game and the mod exchange (each given its class id).
using BraviLor.Api.Interop.Registry;
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public interface INativeComponentRegistry
{
    void RegisterComponent<T>() where T : struct, IComponent;

    void RegisterEvent<T>() where T : unmanaged, IInteropType;

    IReadOnlyList<Type> GetComponentTypes();
}
