// Stand-in for BraviLor.Api.Multiplayer.Interning.InternedStringCodec: the wire form of an interned string. The relay
// sends an index into a string table both ends share; the stand-in has no shared table, so it sends the string
// itself: its byte length, whether it is wide, then its bytes.
using BraviLor.Native.Container;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Interning;

public static unsafe class InternedStringCodec
{
    public static void Write(NetDataWriter writer, ref NativeString256 value)
    {
        byte* bytes = stackalloc byte[254];
        value.CopyTo(bytes);
        writer.Put((byte)value.Length);
        writer.Put(value.IsWide);
        for (int i = 0; i < value.Length; i++) writer.Put(bytes[i]);
    }

    public static void Read(NetDataReader reader, ref NativeString256 value)
    {
        int length = reader.GetByte();
        bool wide = reader.GetBool();
        if (length > 254 || reader.AvailableBytes < length)
            throw new InvalidOperationException($"An interned string of {length} bytes does not fit the data left");
        byte* bytes = stackalloc byte[254];
        for (int i = 0; i < length; i++) bytes[i] = reader.GetByte();
        value = new NativeString256(bytes, length, wide);
    }
}
