// Stand-in for the native allocator's handles: the containers' storage lives in this table and a container struct
// holds only its handle, as the native one holds a pointer. A component holding a container can then sit in native
// memory (the relay server's entity store) without hiding a managed reference from the GC.
namespace BraviLor.Native.Container;

internal static class NativeHandles<TStorage> where TStorage : class
{
    private static readonly Dictionary<int, TStorage> Table = new();
    private static int _next;

    public static int Add(TStorage storage)
    {
        lock (Table)
        {
            Table[++_next] = storage;
            LowLevel.NativeTrackerRepo.Allocated();
            return _next;
        }
    }

    public static TStorage? Get(int handle)
    {
        if (handle == 0) return null;
        lock (Table) return Table.GetValueOrDefault(handle);
    }

    public static void Free(int handle)
    {
        lock (Table)
        {
            if (Table.Remove(handle))
                LowLevel.NativeTrackerRepo.Freed();
        }
    }
}
