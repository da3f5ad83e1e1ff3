// Stand-in for BraviLor.Api.ECS.Registry.NativeComponentRegistry: keeps the native component types in the order they
// were registered, each once.
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public sealed class NativeComponentRegistry : INativeComponentRegistry
{
    private readonly List<Type> _types = [];

    public void RegisterComponent<T>() where T : struct, IComponent
    {
        if (!_types.Contains(typeof(T))) _types.Add(typeof(T));
    }

    public IReadOnlyList<Type> GetComponentTypes() => _types;
}
