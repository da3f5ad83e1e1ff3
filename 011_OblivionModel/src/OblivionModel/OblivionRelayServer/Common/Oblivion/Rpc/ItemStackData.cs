using LiteNetLib.Utils;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.Rpc;

/// <summary>
/// A stack of one item form moved by an <see cref="ItemTransfer"/>, with its per-instance state.
/// </summary>
public struct ItemStackData : INetSerializable
{
    public NetworkFormId BaseId;
    public int Count;
    public float Durability;
    public float Charge;

    public void Serialize(NetDataWriter writer)
    {
        BaseId.Serialize(writer);
        writer.Put(Count);
        writer.Put(Durability);
        writer.Put(Charge);
    }

    public void Deserialize(NetDataReader reader)
    {
        BaseId.Deserialize(reader);
        Count = reader.GetInt();
        Durability = reader.GetFloat();
        Charge = reader.GetFloat();
    }
}
