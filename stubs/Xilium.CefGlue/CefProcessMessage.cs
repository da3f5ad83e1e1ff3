// Stand-in for Xilium.CefGlue's shared-memory process messages: a builder hands out a writable region of the asked
// size, and the message it builds carries that region to the other process.
using System.Runtime.InteropServices;

namespace Xilium.CefGlue;

public sealed class CefSharedProcessMessageBuilder
{
    private readonly string _name;
    private readonly byte[] _memory;

    private CefSharedProcessMessageBuilder(string name, byte[] memory)
    {
        _name = name;
        _memory = memory;
    }

    public static CefSharedProcessMessageBuilder Create(string name, nuint byteSize) =>
        new(name, GC.AllocateArray<byte>(checked((int)byteSize), pinned: true));

    /// <summary>The writable region: pinned, so it stays where it is for the message's life.</summary>
    public IntPtr Memory() => _memory.Length == 0 ? IntPtr.Zero : Marshal.UnsafeAddrOfPinnedArrayElement(_memory, 0);

    public CefProcessMessage Build() => new(_name, new CefSharedMemoryRegion(_memory));
}

public sealed class CefProcessMessage
{
    private readonly CefSharedMemoryRegion? _region;

    internal CefProcessMessage(string name, CefSharedMemoryRegion? region)
    {
        Name = name;
        _region = region;
    }

    public string Name { get; }

    public CefSharedMemoryRegion? GetSharedMemoryRegion() => _region;
}

public sealed class CefSharedMemoryRegion
{
    private readonly byte[] _memory;

    internal CefSharedMemoryRegion(byte[] memory) => _memory = memory;

    public bool IsValid => _memory.Length > 0;

    public nuint Size => (nuint)_memory.Length;

    public IntPtr Memory => IsValid ? Marshal.UnsafeAddrOfPinnedArrayElement(_memory, 0) : IntPtr.Zero;
}
