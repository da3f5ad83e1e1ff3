using BraviLor.SDK.Archetypes;
using LiteNetLib.Utils;

namespace BraviLor.SDK.Entities;

/// <summary>
/// Writes the entities a message names the way <see cref="RpcEntities"/> reads them: the entity id, an optional one
/// behind a presence flag.
/// </summary>
public static class RpcEntityCodec
{
    public static void Write<T>(NetDataWriter writer, ref T shape, string member) where T : struct, IArchetypeQueryable
    {
        if (!shape.Handle.IsAlive())
            throw new InvalidOperationException($"{member} names no live {typeof(T).Name}.");
        writer.Put(shape.Handle.Id);
    }

    public static void WriteOptional<T>(NetDataWriter writer, ref T? shape, string member) where T : struct, IArchetypeQueryable
    {
        writer.Put(shape.HasValue);
        if (shape is { } value)
            Write(writer, ref value, member);
    }
}
