// Stand-in for BraviLor.Api.Multiplayer.ComponentWriteContext: the per-thread context component writes run in —
// whether a write counts as an API write, the network time of the data being applied and the change store that
// resolves conflicts between writes.
using BraviLor.Api.Multiplayer.ConflictResolution;

namespace BraviLor.Api.Multiplayer;

public sealed class ComponentWriteContext
{
    [ThreadStatic]
    private static ComponentWriteContext? _current;

    public static ComponentWriteContext Current => _current ??= new ComponentWriteContext();

    public bool AutoMarkApiOnWrite { get; private init; }

    public uint LastObservedTime { get; private init; }

    public IChangeTrackingStore? ConflictResolver { get; private init; }

    // True when data observed at LastObservedTime is not older than the field's last change
    public bool Track(int entityId, uint? lastChanged) => LastObservedTime >= (lastChanged ?? 0);

    // Server code writes as the API at the given time until the returned scope is disposed
    public static IDisposable EnterServerAuthoring(uint time, IChangeTrackingStore changeStore)
    {
        var previous = _current;
        _current = new ComponentWriteContext { AutoMarkApiOnWrite = true, LastObservedTime = time, ConflictResolver = changeStore };
        return new Scope(previous);
    }

    private sealed class Scope(ComponentWriteContext? previous) : IDisposable
    {
        public void Dispose() => _current = previous;
    }
}
