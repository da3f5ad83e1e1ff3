using LiteNetLib.Utils;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// One entry of a discovered leveled list (read as is from the game's discovery list).
/// </summary>
public struct LeveledListEntryData : INetSerializable
{
    public ushort Level;
    public ushort Count;
    public uint Form;
    public FormType Kind;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Level);
        writer.Put(Count);
        writer.Put(Form);
        writer.Put((byte)Kind);
    }

    public void Deserialize(NetDataReader reader)
    {
        Level = reader.GetUShort();
        Count = reader.GetUShort();
        Form = reader.GetUInt();
        Kind = (FormType)reader.GetByte();
    }
}
