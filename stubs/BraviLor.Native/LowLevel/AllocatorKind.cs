// Stand-in for BraviLor.Native.LowLevel.AllocatorKind: which native allocator a container takes its memory from,
// ordered from the shortest-lived to the longest-lived (the stand-in containers live on the managed heap whatever
// the kind, and only remember it).
namespace BraviLor.Native.LowLevel;

public enum AllocatorKind
{
    Temp,
    FrameNoGC,
    ThreadLocalTempAllocator,
    ThreadLocalCircular,
    ThreadLocal,
    Slab,
    Heap,
    AppLocal,
    Persistent,
    Static
}
