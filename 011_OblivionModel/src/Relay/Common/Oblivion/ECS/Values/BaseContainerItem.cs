/*
 * Holds one row of a base container's local list: the form, its count and a one-byte type
 * discriminant. The network methods and the save methods each keep the field order Form, Count,
 * Kind.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Saves;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>One row inside a base container's local list — Form + Count + type discriminant.</summary>
public struct BaseContainerItem : INetSerializable, ISaveSerializable
{
    public FormId Form;
    public int Count;

    /// <summary>Type discriminant, carried as one byte.</summary>
    public FormType Kind;

    public BaseContainerItem(FormId form, int count, FormType kind)
    {
        Form = form;
        Count = count;
        Kind = kind;
    }

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Form);
        writer.Put(Count);
        // Kind is narrowed to one byte, and Deserialize casts it back from that byte.
        writer.Put((byte)Kind);
    }

    public void Deserialize(NetDataReader reader)
    {
        Form = reader.Get<FormId>();
        Count = reader.GetInt();
        Kind = (FormType)reader.GetByte();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("Form");
        Form.WriteSave(writer, context);
        writer.Name("Count");
        writer.Write(Count);
        writer.Name("Kind");
        writer.Write((byte)Kind);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        // Each name is read with Name, not TryName, so every field is read unconditionally and in
        // the order WriteSave wrote it.
        reader.Name("Form");
        Form.ReadSave(reader, context);
        reader.Name("Count");
        Count = reader.ReadInt();
        reader.Name("Kind");
        Kind = (FormType)reader.ReadByte();
        reader.EndObject();
    }
}
