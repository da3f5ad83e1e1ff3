// Stand-in for BraviLor.Api.Multiplayer.Extensions.VectorSerializationExtensions: a Vector4 on the wire as four floats.
using System.Numerics;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Extensions;

public static class VectorSerializationExtensions
{
    public static void Serialize(this Vector4 value, NetDataWriter writer)
    {
        writer.Put(value.X);
        writer.Put(value.Y);
        writer.Put(value.Z);
        writer.Put(value.W);
    }

    public static void Deserialize(this ref Vector4 value, NetDataReader reader)
    {
        value.X = reader.GetFloat();
        value.Y = reader.GetFloat();
        value.Z = reader.GetFloat();
        value.W = reader.GetFloat();
    }
}
