using System;
using LiteNetLib.Utils;

namespace BraviLor.Native.Serialization;

public static class NetDataWriterExtensions
{
    //
    // Writes the bytes at a pointer, of given size, into the writer.
    //

    public static unsafe void Put(this NetDataWriter writer, byte* value, int length)
    {
        writer.EnsureFit(length);

        fixed (byte* destination = writer.Data)
            Buffer.MemoryCopy(value, destination + writer.Length, length, length);
        writer.SetPosition(writer.Length + length);
    }
}
