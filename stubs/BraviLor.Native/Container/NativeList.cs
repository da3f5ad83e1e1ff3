// Stand-in for BraviLor.Native.Container.NativeList<T>: a growable list owned by a native allocator. Copies of the
// struct share one storage, as copies of the native handle share one buffer; here the storage is a managed list behind a handle.
using System.Collections;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;

namespace BraviLor.Native.Container;

public struct NativeList<T> : IEnumerable<T>, IDisposable
{
    private int _handle;
    private readonly List<T>? _items => NativeHandles<List<T>>.Get(_handle);
    private AllocatorKind _kind;

    /// <summary>An empty list with its storage (as <c>[]</c> makes one); <c>default</c> is a list not created.</summary>
    public NativeList() : this(0)
    {
    }

    public NativeList(int initialCapacity, AllocatorKind allocatorKind = AllocatorKind.Heap, NativeLogLevel logLevel = default)
    {
        _handle = NativeHandles<List<T>>.Add(new List<T>(initialCapacity));
        _kind = allocatorKind;
    }

    public readonly AllocatorKind Kind => _kind;

    public readonly bool IsCreated => _items != null;

    public readonly int Count => _items?.Count ?? 0;

    public readonly T this[int index]
    {
        get => Items[index];
        set => Items[index] = value;
    }

    private readonly List<T> Items => _items ?? throw new InvalidOperationException($"NativeList<{typeof(T).Name}> is not created");

    // Creates the storage unless it exists; true when the list is created
    public bool TryCreate(AllocatorKind allocatorKind = AllocatorKind.Heap, NativeLogLevel logLevel = default)
    {
        if (_items != null) return true;
        _handle = NativeHandles<List<T>>.Add(new List<T>());
        _kind = allocatorKind;
        return true;
    }

    public readonly void Add(in T value) => Items.Add(value);

    public readonly void Insert(int index, in T value) => Items.Insert(index, value);

    public readonly T RemoveAt(int index)
    {
        T removed = Items[index];
        Items.RemoveAt(index);
        return removed;
    }

    public readonly void Clear() => _items?.Clear();

    public readonly bool Contains(in T value) => _items != null && _items.Contains(value);

    // Writes the element at index; true when its value changed
    public readonly bool TrySet(int index, in T value)
    {
        if (EqualityComparer<T>.Default.Equals(Items[index], value)) return false;
        Items[index] = value;
        return true;
    }

    // Makes this list hold the same elements as other
    public readonly void Assign(in NativeList<T> other)
    {
        if (ReferenceEquals(_items, other._items)) return;
        Items.Clear();
        if (other._items != null) Items.AddRange(other._items);
    }

    public readonly bool Equals(in NativeList<T> other)
    {
        if (ReferenceEquals(_items, other._items)) return true;
        if (Count != other.Count) return false;
        for (int i = 0; i < Count; i++)
            if (!EqualityComparer<T>.Default.Equals(_items![i], other._items![i])) return false;
        return true;
    }

    public readonly ReadOnly AsReadOnly() => new(this);

    public void Dispose()
    {
        NativeHandles<List<T>>.Free(_handle);
        _handle = 0;
    }

    public readonly List<T>.Enumerator GetEnumerator() => (_items ?? []).GetEnumerator();

    readonly IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();

    readonly IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    // A read-only view of the list
    public readonly struct ReadOnly : IEnumerable<T>
    {
        private readonly NativeList<T> _list;

        public ReadOnly(NativeList<T> list) { _list = list; }

        public int Count => _list.Count;

        public T this[int index] => _list[index];

        public List<T>.Enumerator GetEnumerator() => _list.GetEnumerator();

        IEnumerator<T> IEnumerable<T>.GetEnumerator() => GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
