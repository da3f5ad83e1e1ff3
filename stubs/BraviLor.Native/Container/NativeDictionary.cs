// Stand-in for BraviLor.Native.Container.NativeDictionary<TKey, TValue, THash>: a hash map owned by a native
// allocator, hashing keys with THash. Copies of the struct share one storage, as copies of the native handle share
// one buffer; here the storage is a managed dictionary behind a handle.
using System.Collections;
using BraviLor.Native.Logging;
using BraviLor.Native.LowLevel;

namespace BraviLor.Native.Container;

public struct NativeDictionary<TKey, TValue, THash> : IEnumerable<KeyValuePair<TKey, TValue>>, IDisposable
    where TKey : notnull
    where THash : struct, IEqualityComparer<TKey>
{
    private int _handle;
    private readonly Dictionary<TKey, TValue>? _map => NativeHandles<Dictionary<TKey, TValue>>.Get(_handle);

    /// <summary>
    /// In this stub allocatorKind and logLevel are ignored, because the storage is a managed
    /// Dictionary in a handle table, while the native dictionary takes its buffer from the named
    /// allocator.
    /// </summary>
    public NativeDictionary(int size, AllocatorKind allocatorKind, NativeLogLevel logLevel = default)
    {
        _handle = NativeHandles<Dictionary<TKey, TValue>>.Add(new Dictionary<TKey, TValue>(size, default(THash)));
    }

    public readonly bool IsCreated => _map != null;

    public readonly int Count => _map?.Count ?? 0;

    private readonly Dictionary<TKey, TValue> Map => _map ?? throw new InvalidOperationException($"NativeDictionary<{typeof(TKey).Name}, {typeof(TValue).Name}> is not created");

    // Creates the storage unless it exists; true when the dictionary is created
    public bool TryCreate(AllocatorKind allocatorKind = AllocatorKind.Heap, NativeLogLevel logLevel = default)
    {
        if (_map != null) return true;
        // Both arguments go unused here as well, and this stub returns true on every path.
        _handle = NativeHandles<Dictionary<TKey, TValue>>.Add(new Dictionary<TKey, TValue>(default(THash)));
        return true;
    }

    // Adds the entry; false when the key is there already
    public readonly bool Add(in TKey key, TValue value) => Map.TryAdd(key, value);

    public readonly bool Remove(in TKey key) => _map != null && _map.Remove(key);

    public readonly void Clear() => _map?.Clear();

    public readonly bool ContainsKey(in TKey key) => _map != null && _map.ContainsKey(key);

    public readonly bool Contains(in TKey key, TValue value)
        => _map != null && _map.TryGetValue(key, out var present) && EqualityComparer<TValue>.Default.Equals(present, value);

    public readonly bool TryGetValue(in TKey key, out TValue value)
    {
        if (_map != null && _map.TryGetValue(key, out value!)) return true;
        value = default!;
        return false;
    }

    // Sets the key's value; true when that changed the dictionary
    public readonly bool TrySet(in TKey key, TValue value)
    {
        if (Map.TryGetValue(key, out var present) && EqualityComparer<TValue>.Default.Equals(present, value)) return false;
        Map[key] = value;
        return true;
    }

    // Makes this dictionary hold the same entries as other
    public readonly void Assign(in NativeDictionary<TKey, TValue, THash> other)
    {
        if (ReferenceEquals(_map, other._map)) return;
        Map.Clear();
        if (other._map != null)
            foreach (var entry in other._map) Map.Add(entry.Key, entry.Value);
    }

    public readonly bool TrySet<TSet>(in TKey key, TSet value) where TSet : TValue => TrySet(in key, (TValue)value);

    public readonly void Assign<TOther>(in TOther other) where TOther : struct
    {
        if (other is not NativeDictionary<TKey, TValue, THash> same)
            throw new ArgumentException($"Cannot assign a {typeof(TOther).Name} to a NativeDictionary<{typeof(TKey).Name}, {typeof(TValue).Name}>");
        Assign(in same);
    }

    public readonly bool Equals<TOther>(in TOther other) where TOther : struct
        => other is NativeDictionary<TKey, TValue, THash> same && Equals(in same);

    public readonly bool Equals(in NativeDictionary<TKey, TValue, THash> other)
    {
        if (ReferenceEquals(_map, other._map)) return true;
        if (Count != other.Count) return false;
        foreach (var entry in _map!)
            if (!other.Contains(entry.Key, entry.Value)) return false;
        return true;
    }

    public readonly ReadOnly AsReadOnly() => new(this);

    public void Dispose()
    {
        NativeHandles<Dictionary<TKey, TValue>>.Free(_handle);
        _handle = 0;
    }

    public readonly Dictionary<TKey, TValue>.Enumerator GetEnumerator() => (_map ?? new Dictionary<TKey, TValue>()).GetEnumerator();

    readonly IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator() => GetEnumerator();

    readonly IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

    // A read-only view of the dictionary
    public readonly struct ReadOnly : IEnumerable<KeyValuePair<TKey, TValue>>
    {
        private readonly NativeDictionary<TKey, TValue, THash> _dictionary;

        public ReadOnly(NativeDictionary<TKey, TValue, THash> dictionary) { _dictionary = dictionary; }

        public int Count => _dictionary.Count;

        public bool ContainsKey(in TKey key) => _dictionary.ContainsKey(key);

        public bool TryGetValue(in TKey key, out TValue value) => _dictionary.TryGetValue(key, out value);

        public Dictionary<TKey, TValue>.Enumerator GetEnumerator() => _dictionary.GetEnumerator();

        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator() => GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }
}
