// Stand-in for BraviLor.Api.Multiplayer.Interop's FFI helpers: Memory reads and writes one struct in a block the game
// passed (checked against the block's size), SizeOfHelper gives a struct's unmanaged size.
using System.Runtime.CompilerServices;

namespace BraviLor.Api.Multiplayer.Interop;

public readonly unsafe struct Memory(IntPtr address, int sizeBytes)
{
    public T Read<T>() where T : unmanaged => *Checked<T>();

    public void Write<T>(T value) where T : unmanaged => *Checked<T>() = value;

    public ref T ReadRef<T>() where T : unmanaged => ref *Checked<T>();

    private T* Checked<T>() where T : unmanaged
    {
        if (address == IntPtr.Zero)
            throw new ArgumentNullException(nameof(address), "The game passed no memory.");
        if (sizeof(T) > sizeBytes)
            throw new ArgumentOutOfRangeException(nameof(sizeBytes), sizeBytes, $"{typeof(T).Name} needs {sizeof(T)} bytes.");
        return (T*)address;
    }
}

public static class SizeOfHelper<T> where T : unmanaged
{
    public static readonly int Size = Unsafe.SizeOf<T>();
}
