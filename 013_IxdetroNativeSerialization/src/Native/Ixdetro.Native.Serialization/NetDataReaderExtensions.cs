using System;
using LiteNetLib.Utils;

namespace BraviLor.Native.Serialization;

public static class NetDataReaderExtensions
{
    //
    // Copies a run of bytes out of NetDataReader.. stores it into given buffer variable
    //

    public static unsafe void GetRawBytes(this NetDataReader reader, byte* buffer, int length)
    {
        if (reader.AvailableBytes < length)
            throw new InvalidOperationException($"Not enough data to read. Required: {length}, available: {reader.AvailableBytes}");

        fixed (byte* source = reader.RawData)
            Buffer.MemoryCopy(source + reader.Position, buffer, length, length);
        reader.SkipBytes(length);
    }
}
