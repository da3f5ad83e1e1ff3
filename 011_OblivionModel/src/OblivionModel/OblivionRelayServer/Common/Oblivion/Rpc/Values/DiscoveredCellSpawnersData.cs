using LiteNetLib.Utils;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// The spawners a client found in a cell, with the cell's kind and grid coordinates.
/// </summary>
public struct DiscoveredCellSpawnersData : INetSerializable
{
    public ParentCellKind CellKind;
    public int CellX;
    public int CellY;
    public List<DiscoveredSpawner> Spawners;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put((byte)CellKind);
        writer.Put(CellX);
        writer.Put(CellY);
        RpcLists.Write(writer, Spawners);
    }

    public void Deserialize(NetDataReader reader)
    {
        CellKind = (ParentCellKind)reader.GetByte();
        CellX = reader.GetInt();
        CellY = reader.GetInt();
        Spawners = RpcLists.Read<DiscoveredSpawner>(reader);
    }
}
