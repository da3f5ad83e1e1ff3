// Stand-in for BraviLor.Native.LowLevel.NativeTrackerRepo: tracks the native containers' allocations between Init and
// Dispose; Dispose reports the ones still alive. A tracker the native side set up cannot be shared here (there is no
// native side), so only a managed one (tracker 0) is kept.
using BraviLor.Native.Logging;
using Microsoft.Extensions.Logging;

namespace BraviLor.Native.LowLevel;

public static class NativeTrackerRepo
{
    private static int _live;

    public static bool IsTracking { get; private set; }

    public static AllocatorKind Kind { get; private set; }

    /// <summary>Containers allocated since Init and not freed yet.</summary>
    public static int Live => Volatile.Read(ref _live);

    public static void Init(nint nativeTracker, AllocatorKind kind)
    {
        if (nativeTracker != 0)
            throw new InvalidOperationException("A native allocation tracker cannot be adopted by the managed side.");
        Kind = kind;
        _live = 0;
        IsTracking = true;
    }

    public static void Dispose()
    {
        if (!IsTracking)
            return;
        IsTracking = false;
        if (_live > 0)
            NativeLogging.Logger?.LogWarning("{Count} native container(s) were still alive when tracking ended", _live);
    }

    internal static void Allocated()
    {
        if (IsTracking)
            Interlocked.Increment(ref _live);
    }

    internal static void Freed()
    {
        if (IsTracking)
            Interlocked.Decrement(ref _live);
    }
}
