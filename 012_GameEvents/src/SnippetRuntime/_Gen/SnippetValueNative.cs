/*
 * A 32-byte explicit layout: a type byte at offset 0, overlapping numeric fields sharing offset 8,
 * a string pointer at 16 and its length at 24.
 */
using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.SnippetRuntime;

[StructLayout(LayoutKind.Explicit, Size = 32)]
internal struct SnippetValueNative
{
    [FieldOffset(0)]
    public byte Type;

    [FieldOffset(8)]
    public float F32;

    [FieldOffset(8)]
    public double F64;

    [FieldOffset(8)]
    public int I32;

    [FieldOffset(8)]
    public long I64;

    [FieldOffset(8)]
    public byte B;

    [FieldOffset(8)]
    public ulong Ptr;

    [FieldOffset(16)]
    public nint Str;

    [FieldOffset(24)]
    public int StrLen;
}
