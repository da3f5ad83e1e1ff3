using System.Runtime.CompilerServices;

namespace BraviLor.SDK.Chunks;

public readonly ref partial struct ComponentChunk
{
    internal ComponentChunk(ref byte origin)
    {
        _origin = ref origin;
    }

    /// <summary>The component of the chunk's <paramref name="index"/>th entity.</summary>
    public ref T As<T>(int index) where T : struct => ref Unsafe.Add(ref Unsafe.As<byte, T>(ref _origin), index);
}
