// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.Components.ModComponentManager: the mod component types registered with
// the native server, and the host services their code reaches (change tracking, interned strings).
using BraviLor.Api.Multiplayer.ConflictResolution;

namespace BraviLor.Relay.Server.Sdk.Ecs.Components;

public sealed class ModComponentManager
{
    [ThreadStatic] private static ModComponentManager? _current;
    private readonly List<ModComponent> _components = new();

    public ModComponentManager()
    {
        _current = this;
    }

    /// <summary>The manager of the host on this thread (the native server runs the host on one thread).</summary>
    public static ModComponentManager? Current => _current;

    public IReadOnlyList<ModComponent> Components => _components;

    public IChangeTrackingStore? ChangeTracking { get; set; }

    public RelayInternedStringIndex? InternedStringIndex { get; set; }

    public void Add(ModComponent component) => _components.Add(component);
}
