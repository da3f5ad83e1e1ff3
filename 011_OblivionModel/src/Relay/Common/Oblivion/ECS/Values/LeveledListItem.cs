/*
 * Holds one resolved leveled-list candidate as plain scalars: level, count, form and kind.
 * Serialize and Deserialize keep the order Level, Count, Form, Kind. The save methods keep the
 * same order under named fields.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Saves;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// One resolved candidate from a leveled-list roll, flattened to scalars.
/// </summary>
public struct LeveledListItem : INetSerializable, ISaveSerializable
{
    public ushort Level;
    public ushort Count;
    public FormId Form;
    public FormType Kind;

    /// <summary>
    /// Level and Count are ushort, so each stays within 0 to 65535.
    /// </summary>
    public LeveledListItem(ushort level, ushort count, FormId form, FormType kind)
    {
        Level = level;
        Count = count;
        Form = form;
        Kind = kind;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Level);
        writer.Put(Count);
        writer.Put(Form);
        // Kind is narrowed to one byte on the wire, and Deserialize casts it back from that byte.
        writer.Put((byte)Kind);
    }

    public void Deserialize(NetDataReader reader)
    {
        Level = reader.GetUShort();
        Count = reader.GetUShort();
        Form = reader.Get<FormId>();
        Kind = (FormType)reader.GetByte();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Level");
        writer.Write(Level);
        writer.Name("Count");
        writer.Write(Count);
        writer.Name("Form");
        Form.WriteSave(writer, context);
        writer.Name("Kind");
        writer.Write((byte)Kind);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        // Each field is read with Name in the written order, with no TryName fallback.
        reader.Name("Level");
        Level = reader.ReadUShort();
        reader.Name("Count");
        Count = reader.ReadUShort();
        reader.Name("Form");
        Form.ReadSave(reader, context);
        reader.Name("Kind");
        Kind = (FormType)reader.ReadByte();
        reader.EndObject();
    }
}
