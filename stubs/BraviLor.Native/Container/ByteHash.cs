// Stand-in for BraviLor.Native.Container.ByteHash: hashes byte keys of a NativeDictionary.
namespace BraviLor.Native.Container;

public struct ByteHash : IEqualityComparer<byte>
{
    public readonly bool Equals(byte x, byte y) => x == y;

    public readonly int GetHashCode(byte value) => value;
}
