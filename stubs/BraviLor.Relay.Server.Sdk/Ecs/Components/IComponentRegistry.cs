// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.Components.IComponentRegistry: where mods register their component types
// with the native server.
using Friflo.Engine.ECS;

namespace BraviLor.Relay.Server.Sdk.Ecs.Components;

public interface IComponentRegistry
{
    /// <summary>A component that lives on the server only.</summary>
    void RegisterLocalComponent<T>() where T : struct, IComponent;
}
