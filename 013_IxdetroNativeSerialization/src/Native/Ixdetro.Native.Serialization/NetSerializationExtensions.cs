/*
 * Converts the fixed-size native strings to and from a compact LiteNetLib byte stream. Each public
 * method copies the string's bytes through a stack buffer sized to that string type's capacity and
 * hands them to the shared Write or Read. On the wire a string is a count byte, a form byte, then
 * the payload. Wide strings that hold only ASCII travel at half size and are widened again on
 * reading.
 */
using System;
using LiteNetLib.Utils;
using BraviLor.Native.Container;

namespace BraviLor.Native.Serialization;

public static class NetSerializationExtensions
{
    public static unsafe void Serialize(this in NativeString64 str, NetDataWriter writer)
    {
        byte* bytes = stackalloc byte[62];
        str.CopyTo(bytes);

        Write(writer, bytes, str.Length, str.IsWide);
    }

    public static unsafe void Deserialize(this ref NativeString64 str, NetDataReader reader)
    {
        byte* buffer = stackalloc byte[62];

        int length = Read(reader, buffer, 62, "NativeString64", out bool isWide);

        str = new NativeString64(buffer, length, isWide);
    }

    public static unsafe void Serialize(this in NativeString256 str, NetDataWriter writer)
    {
        byte* bytes = stackalloc byte[254];
        str.CopyTo(bytes);

        Write(writer, bytes, str.Length, str.IsWide);
    }

    public static unsafe void Deserialize(this ref NativeString256 str, NetDataReader reader)
    {
        byte* buffer = stackalloc byte[254];

        int length = Read(reader, buffer, 254, "NativeString256", out bool isWide);

        str = new NativeString256(buffer, length, isWide);
    }

    /// <summary>
    /// Wide and narrow payloads are copied raw after their count and form bytes. The count is one
    /// byte, so it holds every length up to the 254-byte capacity.
    /// </summary>
    private static unsafe void Write(NetDataWriter writer, byte* bytes, int length, bool isWide)
    {
        // For example, a wide "Hi" is the bytes 48 00 69 00 with length 4. It goes out as count 2,
        // form 2, then 48 69.
        if (isWide && IsAscii(bytes, length))
        {
            writer.Put((byte)(length / 2));
            writer.Put((byte)NativeStringWireForm.WideAsAscii);
            for (int i = 0; i < length; i += 2) writer.Put(bytes[i]);
            return;
        }

        writer.Put((byte)length);
        writer.Put((byte)(isWide ? NativeStringWireForm.Wide : NativeStringWireForm.Narrow));

        writer.EnsureFit(length);
        fixed (byte* destination = writer.Data)
            Buffer.MemoryCopy(bytes, destination + writer.Length, length, length);
        writer.SetPosition(writer.Length + length);
    }

    /// <summary>
    /// A wide character counts as ASCII only if its low byte is below 128 and its high byte is
    /// zero.
    /// </summary>
    private static unsafe bool IsAscii(byte* wide, int length)
    {
        for (int i = 0; i + 1 < length; i += 2)
            if (wide[i] >= 128 || wide[i + 1] != 0)
                return false;
        return true;
    }


    private static unsafe int Read(NetDataReader reader, byte* into, int capacity, string type, out bool isWide)
    {
        if (reader.AvailableBytes < 2) throw new InvalidOperationException($"The stream ends before a {type}'s length and form");

        byte count = reader.GetByte();
        NativeStringWireForm form = (NativeStringWireForm)reader.GetByte();
        // The form is unsigned, so checking the upper bound alone rejects every unknown value.
        if (form > NativeStringWireForm.WideAsAscii) throw new InvalidOperationException($"Unknown {type} form {(byte)form}");

        // An ascii string widens as it is read
        int length = form == NativeStringWireForm.WideAsAscii ? count * 2 : count;

        // The widened length is checked against the buffer, but the stream only has to hold the
        // count bytes that are actually sent.
        if (length > capacity)
            throw new InvalidOperationException($"A {type} of {length} bytes exceeds its capacity of {capacity}");
        if (reader.AvailableBytes < count)
            throw new InvalidOperationException($"The stream ends inside a {type}: it needs {count} bytes and has {reader.AvailableBytes}");

        byte[] data = reader.RawData;
        int start = reader.Position;

        if (form == NativeStringWireForm.WideAsAscii)
            for (int i = 0; i < count; i++)
            {
                into[i * 2] = data[start + i];
                into[i * 2 + 1] = 0;
            }
        else
            fixed (byte* source = data) Buffer.MemoryCopy(source + start, into, capacity, count);

        reader.SetPosition(start + count);
        // Both Wide and WideAsAscii rebuild a wide string.
        isWide = form != NativeStringWireForm.Narrow;
        return length;
    }
}

internal enum NativeStringWireForm : byte
{
    Narrow = 0,
    Wide = 1,
    WideAsAscii = 2
}
