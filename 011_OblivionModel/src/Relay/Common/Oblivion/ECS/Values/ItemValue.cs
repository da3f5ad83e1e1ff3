/*
 * Holds an item's cached value together with a byte flag saying whether the host has computed it
 * yet. The network pair and the save pair each carry both fields in the same order.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Saves;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// Cached item-value payload: the value and whether the host has computed it.
/// </summary>
public struct ItemValue : INetSerializable, ISaveSerializable
{
    public int Value;

    /// <summary>0 = not yet computed by the host, 1 = computed.</summary>
    public byte HasComputedValue;

    public ItemValue(int value, bool hasComputedValue)
    {
        Value = value;
        // Stores the flag as a byte, 1 or 0, rather than as a bool. The constructor only ever
        // produces these two values.
        HasComputedValue = (byte)(hasComputedValue ? 1 : 0);
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Value);
        writer.Put(HasComputedValue);
    }

    public void Deserialize(NetDataReader reader)
    {
        Value = reader.GetInt();
        // The byte is read back as it is, so a value other than 0 or 1 passes through unchanged.
        HasComputedValue = reader.GetByte();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Value");
        writer.Write(Value);
        writer.Name("HasComputedValue");
        writer.Write(HasComputedValue);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        // Both names are read with Name, not TryName, so the two fields are read in order and
        // without condition.
        reader.Name("Value");
        Value = reader.ReadInt();
        reader.Name("HasComputedValue");
        HasComputedValue = reader.ReadByte();
        reader.EndObject();
    }
}
