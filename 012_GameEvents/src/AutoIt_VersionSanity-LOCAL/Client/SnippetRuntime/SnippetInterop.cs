/*
 * Converts between the native tagged value struct and the managed SnippetArgValue. The type byte
 * selects which union field is read or written. Strings come in as UTF-8 with an explicit byte
 * length.
 */
using System.Runtime.InteropServices;

namespace OblivionMpCSharpMod.SnippetRuntime;

internal static class SnippetInterop
{
    public static SnippetArgValue ToManaged(in SnippetValueNative v) => (SnippetType)v.Type switch
    {
        SnippetType.Float => new(SnippetType.Float, v.F32),
        SnippetType.Double => new(SnippetType.Double, v.F64),
        SnippetType.Int => new(SnippetType.Int, v.I32),
        SnippetType.Long => new(SnippetType.Long, v.I64),
        SnippetType.Bool => new(SnippetType.Bool, v.B != 0),
        SnippetType.Ptr => new(SnippetType.Ptr, (nint)v.Ptr),
        SnippetType.WString => new(SnippetType.WString, ReadUtf8(v.Str, v.StrLen)),
        _ => throw new ArgumentOutOfRangeException(nameof(v), v.Type, "unknown snippet value type"),
    };

    /// <summary>
    /// The boxed Value must have exactly the CLR type that Type names, otherwise the unboxing cast
    /// throws InvalidCastException.
    /// </summary>
    public static void WriteNumericReturn(ref SnippetValueNative v, SnippetArgValue ret)
    {
        v.Type = (byte)ret.Type;
        switch (ret.Type)
        {
            case SnippetType.Float: v.F32 = (float)ret.Value!; break;
            case SnippetType.Double: v.F64 = (double)ret.Value!; break;
            case SnippetType.Int: v.I32 = (int)ret.Value!; break;
            case SnippetType.Long: v.I64 = (long)ret.Value!; break;
            case SnippetType.Bool: v.B = (byte)((bool)ret.Value! ? 1 : 0); break;
            // Pointers are widened through nint into the 64-bit union slot.
            case SnippetType.Ptr: v.Ptr = (ulong)(nint)ret.Value!; break;
            case SnippetType.WString: throw new ArgumentException("wstring return is written to the inline buffer, not the union", nameof(ret));
            default: throw new ArgumentOutOfRangeException(nameof(ret), ret.Type, "unknown snippet return type");
        }
    }

    /// <summary>
    /// A null pointer, or a length of zero or less, yields an empty string; len is a byte count.
    /// </summary>
    private static string ReadUtf8(nint p, int len) =>
        p == IntPtr.Zero || len <= 0
            ? string.Empty
            : Marshal.PtrToStringUTF8(p, len) ?? string.Empty;
}
