/*
 * Checks that the fixed-capacity native strings round-trip through LiteNetLib's writer and reader
 * with their narrow or wide flag intact, written after an int and followed by a raw pointer block.
 * It also checks that a length beyond a string's capacity is refused on read. Two helpers copy a
 * string out through CopyTo and decode it, so the assertions can compare plain text.
 */
using System.Text;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;
using LiteNetLib.Utils;

namespace BraviLor.Native.Serialization.Tests;

public unsafe class NetSerializationTests
{
    /// <summary>
    /// Length counts bytes, so a wide string of n characters passes 2n. Wide bytes decode as UTF-16
    /// little-endian and narrow bytes as ASCII.
    /// </summary>
    private static string Text(byte* bytes, int length, bool wide) =>
        wide ? Encoding.Unicode.GetString(bytes, length) : Encoding.ASCII.GetString(bytes, length);

    /// <summary>
    /// The 62-byte buffer matches the NativeString64 capacity named in the refusal test's message;
    /// only the first Length bytes are decoded.
    /// </summary>
    private static string Read64(in NativeString64 s) { byte* b = stackalloc byte[62]; s.CopyTo(b); return Text(b, s.Length, s.IsWide); }
    private static string Read256(in NativeString256 s) { byte* b = stackalloc byte[254]; s.CopyTo(b); return Text(b, s.Length, s.IsWide); }

    [Fact]
    public void Strings_and_a_raw_block_written_after_other_data_round_trip()
    {
        byte[] narrow = Encoding.ASCII.GetBytes("Imperial City");
        // All-ASCII text stored as wide must come back still flagged wide, which shows the flag
        // travels with the string rather than being inferred from its bytes.
        byte[] ascii = Encoding.Unicode.GetBytes("Chorrol");
        byte[] wide = Encoding.Unicode.GetBytes("Kvatch \u00e9\u4e2d");
        // The cast wraps past 255, so the 300 bytes run 0..255 and then 0..43.
        byte[] raw = Enumerable.Range(0, 300).Select(i => (byte)i).ToArray();
        NativeString64 a; NativeString256 b, c;
        fixed (byte* n = narrow) a = new NativeString64(n, narrow.Length, false);
        fixed (byte* w = ascii) b = new NativeString256(w, ascii.Length, true);
        fixed (byte* w = wide) c = new NativeString256(w, wide.Length, true);

        // With a 4-byte initial buffer and auto-resize on, the writes after the first int must
        // grow the buffer.
        var writer = new NetDataWriter(true, 4);
        writer.Put(12345);
        a.Serialize(writer);
        b.Serialize(writer);
        c.Serialize(writer);
        fixed (byte* r = raw) writer.Put(r, raw.Length);

        var reader = new NetDataReader(writer);
        Assert.Equal(12345, reader.GetInt());
        NativeString64 a2 = default; NativeString256 b2 = default, c2 = default;
        a2.Deserialize(reader);
        b2.Deserialize(reader);
        c2.Deserialize(reader);
        byte[] raw2 = new byte[raw.Length];
        fixed (byte* r = raw2) reader.GetRawBytes(r, raw2.Length);

        Assert.Equal(("Imperial City", false), (Read64(a2), a2.IsWide));
        Assert.Equal(("Chorrol", true), (Read256(b2), b2.IsWide));
        Assert.Equal(("Kvatch \u00e9\u4e2d", true), (Read256(c2), c2.IsWide));
        Assert.Equal(raw, raw2);
        // No bytes left over shows that each read consumed exactly what its write produced.
        Assert.Equal(0, reader.AvailableBytes);
    }

    [Fact]
    public void A_string_longer_than_its_capacity_is_refused()
    {
        var writer = new NetDataWriter();
        // The leading bytes give a length of 100, and 100 payload bytes follow, so the refusal can
        // only come from the 62-byte capacity check and not from running out of data.
        writer.Put((byte)100);
        writer.Put((byte)0);
        writer.Put(new byte[100]);
        NativeString64 s = default;
        var error = Assert.Throws<InvalidOperationException>(() => s.Deserialize(new NetDataReader(writer)));
        Assert.Contains("exceeds its capacity of 62", error.Message);
    }
}
