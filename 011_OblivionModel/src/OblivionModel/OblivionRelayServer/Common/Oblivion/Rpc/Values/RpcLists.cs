/*
 * Gives the payloads' lists one wire form: an int count, then the elements in order. A null list
 * goes out as count 0 and reads back as an empty list, not null.
 */
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// The wire form of the payloads' lists: a count, then the elements.
/// </summary>
internal static class RpcLists
{
    public static void Write<T>(NetDataWriter writer, List<T>? list) where T : struct, INetSerializable
    {
        writer.Put(list?.Count ?? 0);
        foreach (var element in list ?? [])
            element.Serialize(writer);
    }

    public static List<T> Read<T>(NetDataReader reader) where T : struct, INetSerializable
    {
        int count = reader.GetInt();
        // A count above the bytes left is rejected before any allocation: a claimed 1000 elements
        // with 12 bytes left throws instead of reserving 1000 slots.
        if (count < 0 || count > reader.AvailableBytes)
            throw new FormatException($"List count {count} exceeds the remaining data.");
        var list = new List<T>(count);
        for (int i = 0; i < count; i++)
        {
            var element = default(T);
            element.Deserialize(reader);
            list.Add(element);
        }
        return list;
    }
}
