// Stand-in for BraviLor.Native.Container.UIntHash: hashes uint keys of a NativeDictionary.
namespace BraviLor.Native.Container;

public struct UIntHash : IEqualityComparer<uint>
{
    public readonly bool Equals(uint x, uint y) => x == y;

    public readonly int GetHashCode(uint value) => (int)value;
}
