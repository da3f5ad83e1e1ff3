// Stand-in for BraviLor.Native.Container's fixed-size native strings (the native library is not in
// the repo): the characters are stored inline, narrow (one byte each) or wide (UTF-16, two bytes each).
using System.Runtime.CompilerServices;

namespace BraviLor.Native.Container;

[InlineArray(62)]
public struct NativeString64Bytes { private byte _element; }

[InlineArray(254)]
public struct NativeString256Bytes { private byte _element; }

public unsafe struct NativeString64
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
}

public unsafe struct NativeString256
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
}
