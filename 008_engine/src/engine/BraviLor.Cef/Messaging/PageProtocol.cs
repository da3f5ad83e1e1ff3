using System.Text;

namespace BraviLor.Cef;

/// <summary>
/// <para>
/// A message between this host and a page, read over the spans of its name and payload.
/// </para>
/// </summary>
internal readonly ref struct PageMessage
{
    internal PageMessage(long requestId, PayloadKind kind, ReadOnlySpan<char> name,
        ReadOnlySpan<byte> payload)
    {
        RequestId = requestId;
        Kind = kind;
        Name = name;
        Payload = payload;
    }

    public ReadOnlySpan<char> Name { get; }
    public long RequestId { get; }
    public PayloadKind Kind { get; }
    public ReadOnlySpan<byte> Payload { get; }

    public string AsText() => Encoding.UTF8.GetString(Payload);
}

/// <summary>
/// <para>
/// The wire format between this host and any renderer process, a CEF shared-memory process message: a
/// 16-byte header, the UTF-8 name padded to a multiple of 8 bytes, then the byte payload.
/// </para>
/// </summary>
internal static class PageProtocol
{
    /// <summary>The process message name for messages from a page to the host.</summary>
    public const string PageToHost = "bravilor.page";

    /// <summary>The process message name for messages from the host to a page.</summary>
    public const string HostToPage = "bravilor.host";

    /// <summary>The header: requestId (8), kind (4), nameLength (4).</summary>
    public const int HeaderSize = 16;

    /// <summary>Longest name accepted, in UTF-8 bytes.</summary>
    public const int MaxNameBytes = 64;

    /// <summary>Offset of the payload: header, then the name rounded up to 8 bytes.</summary>
    public static int PayloadOffset(int nameLength) => HeaderSize + ((nameLength + 7) & ~7);

    /// <summary>Total region size for a name and payload.</summary>
    public static nuint SizeFor(int nameLength, int payloadLength) =>
        (nuint)(PayloadOffset(nameLength) + payloadLength);

    /// <returns>Whether a message name is usable: 1 to <see cref="MaxNameBytes"/> UTF-8 bytes.</returns>
    public static bool IsValidName(string name) =>
        !string.IsNullOrEmpty(name) && Encoding.UTF8.GetByteCount(name) <= MaxNameBytes;

    /// <summary>Writes a message into a region of at least <see cref="SizeFor"/> bytes.</summary>
    public static unsafe void Write(nint region, long requestId, PayloadKind kind, string name, ReadOnlySpan<byte> payload)
    {
        // Encodes the name in place, with no intermediate byte[].
        int written = Encoding.UTF8.GetBytes(name, new Span<byte>((byte*)region + HeaderSize, MaxNameBytes));
        *(Header*)region = new Header { RequestId = requestId, Kind = (int)kind, NameLength = written };
        // The payload offset is computed from the bytes actually written, which is the same
        // NameLength that Read uses. For example, a 5-byte name gives an offset of 16 + 8 = 24.
        payload.CopyTo(new Span<byte>((byte*)region + PayloadOffset(written), payload.Length));
    }

    /// <summary>
    /// <para>Reads a message out of a region; <c>false</c> for truncated or invalid regions or names.</para>
    /// </summary>
    public static unsafe bool Read(nint region, nuint size, out Header header,
        out ReadOnlySpan<byte> name, out ReadOnlySpan<byte> payload)
    {
        // Out parameters must be assigned before the early returns.
        header = default;
        name = default;
        payload = default;
        if (region == IntPtr.Zero || size < HeaderSize) return false;

        // The header is copied out once, so the checks and the spans below use the same NameLength
        // even if the region changes.
        header = *(Header*)region;
        int nameLength = header.NameLength;
        // A zero-length name is rejected here, matching IsValidName, and the bound keeps the name
        // inside its padded slot.
        if (nameLength <= 0 || nameLength > MaxNameBytes) return false;
        // An empty payload is allowed when size equals the offset exactly.
        if ((nuint)PayloadOffset(nameLength) > size) return false;

        name = new ReadOnlySpan<byte>((byte*)region + HeaderSize, nameLength);
        payload = new ReadOnlySpan<byte>((byte*)region + PayloadOffset(nameLength),
            (int)((nint)size - PayloadOffset(nameLength)));
        return true;
    }

    /// <summary>The on-wire header.</summary>
    public struct Header
    {
        public long RequestId;
        public int Kind;
        public int NameLength;
    }
}
