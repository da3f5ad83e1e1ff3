// Stand-in for BraviLor.Api.Multiplayer.Serialization.Quantization: the fixed-point codecs generated components
// send quantized fields with. A value in [min, max] becomes an unsigned number of `bits` bits (written in as few
// whole bytes as hold it); an angle in radians becomes a fraction of a full turn; a half-precision field goes as
// IEEE half floats.
using System.Numerics;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Serialization;

public static class Quantization
{
    private const float FullTurn = MathF.PI * 2f;

    public static bool Unchanged(Vector3 current, Vector3 value, float min, float max, int precision)
        => Quantize(current.X, min, max, precision) == Quantize(value.X, min, max, precision)
           && Quantize(current.Y, min, max, precision) == Quantize(value.Y, min, max, precision)
           && Quantize(current.Z, min, max, precision) == Quantize(value.Z, min, max, precision);

    public static bool UnchangedAngle(float current, float value, int precision)
        => QuantizeAngle(current, precision) == QuantizeAngle(value, precision);

    public static void Write(NetDataWriter writer, Vector3 value, float min, float max, int bits)
    {
        WriteBits(writer, Quantize(value.X, min, max, bits), bits);
        WriteBits(writer, Quantize(value.Y, min, max, bits), bits);
        WriteBits(writer, Quantize(value.Z, min, max, bits), bits);
    }

    public static Vector3 ReadVector3(NetDataReader reader, float min, float max, int bits)
    {
        float x = Dequantize(ReadBits(reader, bits), min, max, bits);
        float y = Dequantize(ReadBits(reader, bits), min, max, bits);
        float z = Dequantize(ReadBits(reader, bits), min, max, bits);
        return new Vector3(x, y, z);
    }

    public static void WriteAngle(NetDataWriter writer, float radians, int bits)
        => WriteBits(writer, QuantizeAngle(radians, bits), bits);

    // Read back in (-pi, pi]
    public static float ReadAngle(NetDataReader reader, int bits)
    {
        float radians = ReadBits(reader, bits) * FullTurn / (1u << bits);
        return radians > MathF.PI ? radians - FullTurn : radians;
    }

    public static bool Unchanged(float current, float value, float min, float max, int precision)
        => Quantize(current, min, max, precision) == Quantize(value, min, max, precision);

    public static void Write(NetDataWriter writer, float value, float min, float max, int bits)
        => WriteBits(writer, Quantize(value, min, max, bits), bits);

    public static float ReadFloat(NetDataReader reader, float min, float max, int bits)
        => Dequantize(ReadBits(reader, bits), min, max, bits);

    public static bool UnchangedHalf(float current, float value) => (Half)current == (Half)value;

    public static bool UnchangedHalf(Vector2 current, Vector2 value)
        => UnchangedHalf(current.X, value.X) && UnchangedHalf(current.Y, value.Y);

    public static bool UnchangedHalf(Vector3 current, Vector3 value)
        => UnchangedHalf(current.X, value.X) && UnchangedHalf(current.Y, value.Y) && UnchangedHalf(current.Z, value.Z);

    public static void WriteHalf(NetDataWriter writer, float value) => writer.Put(BitConverter.HalfToUInt16Bits((Half)value));

    public static void WriteHalf(NetDataWriter writer, Vector2 value)
    {
        WriteHalf(writer, value.X);
        WriteHalf(writer, value.Y);
    }

    public static void WriteHalf(NetDataWriter writer, Vector3 value)
    {
        WriteHalf(writer, value.X);
        WriteHalf(writer, value.Y);
        WriteHalf(writer, value.Z);
    }

    public static float ReadHalf(NetDataReader reader) => (float)BitConverter.UInt16BitsToHalf(reader.GetUShort());

    public static Vector2 ReadHalfVector2(NetDataReader reader)
    {
        float x = ReadHalf(reader);
        return new Vector2(x, ReadHalf(reader));
    }

    public static Vector3 ReadHalfVector3(NetDataReader reader)
    {
        float x = ReadHalf(reader);
        float y = ReadHalf(reader);
        return new Vector3(x, y, ReadHalf(reader));
    }

    private static uint Quantize(float value, float min, float max, int bits)
    {
        uint steps = Steps(bits);
        float t = (Math.Clamp(value, min, max) - min) / (max - min);
        return (uint)MathF.Round(t * steps);
    }

    private static float Dequantize(uint quantized, float min, float max, int bits)
        => min + quantized / (float)Steps(bits) * (max - min);

    private static uint QuantizeAngle(float radians, int bits)
    {
        float turn = radians / FullTurn;
        turn -= MathF.Floor(turn);
        return (uint)MathF.Round(turn * (1u << bits)) & Steps(bits);
    }

    private static uint Steps(int bits) => bits >= 32 ? uint.MaxValue : (1u << bits) - 1;

    private static void WriteBits(NetDataWriter writer, uint value, int bits)
    {
        for (int written = 0; written < bits; written += 8)
            writer.Put((byte)(value >> written));
    }

    private static uint ReadBits(NetDataReader reader, int bits)
    {
        uint value = 0;
        for (int read = 0; read < bits; read += 8)
            value |= (uint)reader.GetByte() << read;
        return value;
    }
}
