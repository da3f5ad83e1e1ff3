// Stand-in for BraviLor.Api.Extensions' Vector4 save codec: a vector in a save as an object of X, Y, Z and W.
using System.Numerics;
using BraviLor.Api.Saves;

namespace BraviLor.Api.Extensions;

public static class Vector4Extensions
{
    public static void WriteSave(this Vector4 value, ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("X"); writer.Write(value.X);
        writer.Name("Y"); writer.Write(value.Y);
        writer.Name("Z"); writer.Write(value.Z);
        writer.Name("W"); writer.Write(value.W);
        writer.EndObject();
    }

    public static void ReadSave(this ref Vector4 value, ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("X")) value.X = reader.ReadFloat();
        if (reader.TryName("Y")) value.Y = reader.ReadFloat();
        if (reader.TryName("Z")) value.Z = reader.ReadFloat();
        if (reader.TryName("W")) value.W = reader.ReadFloat();
        reader.EndObject();
    }
}
