namespace BraviLor.SDK.Chunks;

/// <summary>Where one component of a chunk's entities starts in the host's memory.</summary>
public readonly unsafe struct ChunkSlot
{
    private readonly void* _origin;

    internal ChunkSlot(void* origin)
    {
        _origin = origin;
    }

    public ComponentChunk Chunk => new(ref *(byte*)_origin);
}
