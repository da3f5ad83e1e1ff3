// Stand-in for BraviLor.Api.ECS.Registry.NativeComponentRegistry: keeps the native component types in the order they
// were registered, each once, and registers interop event types with their class ids. Made with registrations, it
// runs them.
using BraviLor.Api.Interop.Registry;
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Registry;

public sealed class NativeComponentRegistry : INativeComponentRegistry
{
    private readonly List<Type> _types = [];
    private readonly List<Type> _events = [];

    public NativeComponentRegistry()
    {
    }

    public NativeComponentRegistry(IEnumerable<INativeComponentRegistration> registrations)
    {
        foreach (var registration in registrations)
            registration.Register(this);
    }

    public void RegisterComponent<T>() where T : struct, IComponent
    {
        if (!_types.Contains(typeof(T))) _types.Add(typeof(T));
    }

    public void RegisterEvent<T>() where T : unmanaged, IInteropType
    {
        InteropTypes.Register(typeof(T));
        if (!_events.Contains(typeof(T))) _events.Add(typeof(T));
    }

    public IReadOnlyList<Type> GetComponentTypes() => _types;

    public IReadOnlyList<Type> GetEventTypes() => _events;
}
