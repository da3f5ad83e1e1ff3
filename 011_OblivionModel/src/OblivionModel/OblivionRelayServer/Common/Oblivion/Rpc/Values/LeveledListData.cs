using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// One leveled list a client resolved: its form, chance of nothing, flags (0x1 calc from all levels, 0x2 calc
/// each count), creature template and entries.
/// </summary>
public struct LeveledListData : INetSerializable
{
    public uint FormId;
    public byte ChanceNone;
    public byte Flags;
    public uint Template;
    public List<LeveledListEntryData> Entries;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(FormId);
        writer.Put(ChanceNone);
        writer.Put(Flags);
        writer.Put(Template);
        RpcLists.Write(writer, Entries);
    }

    public void Deserialize(NetDataReader reader)
    {
        FormId = reader.GetUInt();
        ChanceNone = reader.GetByte();
        Flags = reader.GetByte();
        Template = reader.GetUInt();
        Entries = RpcLists.Read<LeveledListEntryData>(reader);
    }
}
