/*
 * Static methods that each return a number made from their arguments. Unmanaged can only be called
 * from native code or through a function pointer.
 */
using System.Runtime.InteropServices;

namespace AlcFixture;

public delegate int Twice(int value);

public static class Entry
{
    /// <summary>
    /// Reads a 32-bit int at args and adds sizeBytes, so args must point at four readable bytes.
    /// </summary>
    public static int Component(nint args, int sizeBytes) => sizeBytes + Marshal.ReadInt32(args);

    [UnmanagedCallersOnly]
    public static int Unmanaged(int value) => value + 1;

    public static int Double(int value) => value * 2;
}
