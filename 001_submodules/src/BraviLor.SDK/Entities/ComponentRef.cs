using System.Runtime.CompilerServices;

namespace BraviLor.SDK.Entities;

/// <summary>A located component's memory in the host's store.</summary>
internal readonly unsafe struct ComponentRef
{
    private readonly void* _memory;

    internal ComponentRef(void* memory)
    {
        _memory = memory;
    }

    public ref T As<T>() where T : struct => ref Unsafe.AsRef<T>(_memory);
}
