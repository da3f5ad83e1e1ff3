/*
 * Copies the matched entity ids into a pooled array, which the indexer reads up to Count; Return
 * hands the array back to the shared pool at most once.
 */
using System.Buffers;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Entities;

/// <summary>A pooled snapshot of the entities a query matched. <see cref="Return"/> gives the array back.</summary>
internal sealed class EntityBuffer
{
    private RawEntity[] _entities;

    internal EntityBuffer(ReadOnlySpan<int> ids)
    {
        _entities = ArrayPool<RawEntity>.Shared.Rent(Math.Max(ids.Length, 1));
        for (int i = 0; i < ids.Length; i++)
            _entities[i] = new RawEntity(ids[i]);
        Count = ids.Length;
    }

    private bool _returned;

    public int Count { get; }

    /// <summary>
    /// The rented array can be longer than Count, so slots past it are refused.
    /// </summary>
    public RawEntity this[int index] => index < Count ? _entities[index] : throw new ArgumentOutOfRangeException(nameof(index));

    public void Return()
    {
        if (_returned)
            return;
        _returned = true;
        ArrayPool<RawEntity>.Shared.Return(_entities);
    }
}
