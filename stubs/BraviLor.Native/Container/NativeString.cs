// Stand-in for BraviLor.Native.Container's fixed-size native strings (the native library is not in
// the repo): the characters are stored inline, narrow (one byte each) or wide (UTF-16, two bytes each).
using System.Runtime.CompilerServices;

namespace BraviLor.Native.Container;

[InlineArray(62)]
public struct NativeString64Bytes { private byte _element; }

[InlineArray(254)]
public struct NativeString256Bytes { private byte _element; }

public unsafe struct NativeString64 : IEquatable<NativeString64>
{
    private NativeString64Bytes _bytes;
    private byte _length;
    private byte _wide;

    public NativeString64(byte* bytes, int length, bool isWide)
    {
        if (length > 62) throw new ArgumentOutOfRangeException(nameof(length));
        new ReadOnlySpan<byte>(bytes, length).CopyTo(_bytes);
        _length = (byte)length;
        _wide = isWide ? (byte)1 : (byte)0;
    }

    public int Length => _length;
    public bool IsWide => _wide != 0;

    public void CopyTo(byte* destination) => ((ReadOnlySpan<byte>)_bytes)[.._length].CopyTo(new Span<byte>(destination, _length));

    // The characters of value, narrow (UTF-8)
    public NativeString64(string value) : this(value, false)
    {
    }

    // The characters of value, narrow (UTF-8) or wide (UTF-16)
    public NativeString64(string value, bool isWide)
    {
        byte[] bytes = isWide ? System.Text.Encoding.Unicode.GetBytes(value) : System.Text.Encoding.UTF8.GetBytes(value);
        if (bytes.Length > 62) throw new ArgumentOutOfRangeException(nameof(value));
        bytes.CopyTo(_bytes);
        _length = (byte)bytes.Length;
        _wide = isWide ? (byte)1 : (byte)0;
    }

    public override string ToString() => IsWide
        ? System.Text.Encoding.Unicode.GetString(((ReadOnlySpan<byte>)_bytes)[.._length])
        : System.Text.Encoding.UTF8.GetString(((ReadOnlySpan<byte>)_bytes)[.._length]);

    // Equal when they hold the same characters the same way (structs holding them compare field by field)
    public bool Equals(NativeString64 other) =>
        _wide == other._wide && ((ReadOnlySpan<byte>)_bytes)[.._length].SequenceEqual(((ReadOnlySpan<byte>)other._bytes)[..other._length]);

    public override bool Equals(object? obj) => obj is NativeString64 other && Equals(other);

    public override int GetHashCode() => ToString().GetHashCode();
}

public unsafe struct NativeString256 : IEquatable<NativeString256>
{
    private NativeString256Bytes _bytes;
    private byte _length;
    private byte _wide;

    public NativeString256(byte* bytes, int length, bool isWide)
    {
        if (length > 254) throw new ArgumentOutOfRangeException(nameof(length));
        new ReadOnlySpan<byte>(bytes, length).CopyTo(_bytes);
        _length = (byte)length;
        _wide = isWide ? (byte)1 : (byte)0;
    }

    public int Length => _length;
    public bool IsWide => _wide != 0;

    public void CopyTo(byte* destination) => ((ReadOnlySpan<byte>)_bytes)[.._length].CopyTo(new Span<byte>(destination, _length));

    // The characters of value, narrow (UTF-8)
    public NativeString256(string value) : this(value, false)
    {
    }

    // The characters of value, narrow (UTF-8) or wide (UTF-16)
    public NativeString256(string value, bool isWide)
    {
        byte[] bytes = isWide ? System.Text.Encoding.Unicode.GetBytes(value) : System.Text.Encoding.UTF8.GetBytes(value);
        if (bytes.Length > 254) throw new ArgumentOutOfRangeException(nameof(value));
        bytes.CopyTo(_bytes);
        _length = (byte)bytes.Length;
        _wide = isWide ? (byte)1 : (byte)0;
    }

    public override string ToString() => IsWide
        ? System.Text.Encoding.Unicode.GetString(((ReadOnlySpan<byte>)_bytes)[.._length])
        : System.Text.Encoding.UTF8.GetString(((ReadOnlySpan<byte>)_bytes)[.._length]);

    // Equal when they hold the same characters the same way (structs holding them compare field by field)
    public bool Equals(NativeString256 other) =>
        _wide == other._wide && ((ReadOnlySpan<byte>)_bytes)[.._length].SequenceEqual(((ReadOnlySpan<byte>)other._bytes)[..other._length]);

    public override bool Equals(object? obj) => obj is NativeString256 other && Equals(other);

    public override int GetHashCode() => ToString().GetHashCode();
}
