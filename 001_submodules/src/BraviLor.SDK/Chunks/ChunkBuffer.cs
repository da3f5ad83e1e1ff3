using Friflo.Engine.ECS;

namespace BraviLor.SDK.Chunks;

/// <summary>
/// The chunks a chunk query walks: per chunk, one slot per component of the queried set and the chunk's entities.
/// The host's store keeps each entity's components apart, so each chunk holds one entity.
/// </summary>
internal sealed class ChunkBuffer
{
    private readonly ChunkSlot[] _slots;
    private readonly RawEntity[] _entities;
    private readonly int _slotsPerChunk;

    internal ChunkBuffer(RawEntity[] entities, ChunkSlot[] slots, int slotsPerChunk)
    {
        _entities = entities;
        _slots = slots;
        _slotsPerChunk = slotsPerChunk;
    }

    public int Count => _entities.Length;

    public ReadOnlySpan<ChunkSlot> Slots(int chunk) => _slots.AsSpan(chunk * _slotsPerChunk, _slotsPerChunk);

    public ReadOnlySpan<RawEntity> Entities(int chunk) => _entities.AsSpan(chunk, 1);
}
