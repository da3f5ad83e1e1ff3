// Stand-in for BraviLor.Api.Extensions' Vector3 codecs: a vector on the wire as three floats, in a save as an
// object of X, Y and Z.
using System.Numerics;
using BraviLor.Api.Saves;
using LiteNetLib.Utils;

namespace BraviLor.Api.Extensions;

public static class Vector3Extensions
{
    public static void Serialize(this Vector3 value, NetDataWriter writer)
    {
        writer.Put(value.X);
        writer.Put(value.Y);
        writer.Put(value.Z);
    }

    public static void Deserialize(this ref Vector3 value, NetDataReader reader)
    {
        value.X = reader.GetFloat();
        value.Y = reader.GetFloat();
        value.Z = reader.GetFloat();
    }

    public static void WriteSave(this Vector3 value, ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("X"); writer.Write(value.X);
        writer.Name("Y"); writer.Write(value.Y);
        writer.Name("Z"); writer.Write(value.Z);
        writer.EndObject();
    }

    public static void ReadSave(this ref Vector3 value, ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("X")) value.X = reader.ReadFloat();
        if (reader.TryName("Y")) value.Y = reader.ReadFloat();
        if (reader.TryName("Z")) value.Z = reader.ReadFloat();
        reader.EndObject();
    }
}
