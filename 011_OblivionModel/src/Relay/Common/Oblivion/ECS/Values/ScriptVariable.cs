/*
 * Holds one script variable as an int index paired with a double value. It goes over the network
 * as those two values in that order. In a save it goes as an object with the names Id and Value.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Saves;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// One script variable cell on a form. <see cref="Id"/> is the script's variable index;
/// <see cref="Value"/> is the cell's value.
/// </summary>
public struct ScriptVariable : INetSerializable, ISaveSerializable
{
    public int Id;
    public double Value;

    public ScriptVariable(int id, double value)
    {
        Id = id;
        Value = value;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Id);
        // The value is always written as a double, whatever the variable's declared kind.
        writer.Put(Value);
    }

    public void Deserialize(NetDataReader reader)
    {
        Id = reader.GetInt();
        Value = reader.GetDouble();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Id");
        writer.Write(Id);
        writer.Name("Value");
        writer.Write(Value);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        // Both names are optional. A save without one of them leaves that field at its current
        // value.
        if (reader.TryName("Id"))
            Id = reader.ReadInt();
        if (reader.TryName("Value"))
            Value = reader.ReadDouble();
        reader.EndObject();
    }
}
