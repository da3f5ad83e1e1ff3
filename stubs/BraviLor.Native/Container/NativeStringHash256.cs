// Stand-in for BraviLor.Native.Container.NativeStringHash256: hashes NativeString256 keys of a NativeDictionary by
// their characters.
namespace BraviLor.Native.Container;

public struct NativeStringHash256 : IEqualityComparer<NativeString256>
{
    public readonly unsafe bool Equals(NativeString256 x, NativeString256 y)
    {
        if (x.Length != y.Length || x.IsWide != y.IsWide) return false;
        byte* a = stackalloc byte[254];
        byte* b = stackalloc byte[254];
        x.CopyTo(a);
        y.CopyTo(b);
        return new ReadOnlySpan<byte>(a, x.Length).SequenceEqual(new ReadOnlySpan<byte>(b, y.Length));
    }

    public readonly unsafe int GetHashCode(NativeString256 value)
    {
        byte* bytes = stackalloc byte[254];
        value.CopyTo(bytes);
        var hash = new HashCode();
        hash.AddBytes(new ReadOnlySpan<byte>(bytes, value.Length));
        return hash.ToHashCode();
    }
}
