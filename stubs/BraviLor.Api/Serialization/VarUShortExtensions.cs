// Stand-in for BraviLor.Api.Serialization's VarUShort helpers: a ushort in variable length, seven bits a byte,
// low bits first, the high bit of a byte set when another byte follows.
using LiteNetLib.Utils;

namespace BraviLor.Api.Serialization;

public static class VarUShortExtensions
{
    public static void PutVarUShort(this NetDataWriter writer, ushort value)
    {
        while (value >= 0x80)
        {
            writer.Put((byte)(value | 0x80));
            value >>= 7;
        }
        writer.Put((byte)value);
    }

    public static ushort GetVarUShort(this NetDataReader reader)
    {
        ushort value = 0;
        for (var shift = 0; shift < 16; shift += 7)
        {
            var b = reader.GetByte();
            value |= (ushort)((b & 0x7F) << shift);
            if ((b & 0x80) == 0)
                break;
        }
        return value;
    }
}
