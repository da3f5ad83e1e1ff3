using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// The leveled lists a client resolved.
/// </summary>
public struct DiscoveredLeveledListsData : INetSerializable
{
    public List<LeveledListData> Lists;

    public void Serialize(NetDataWriter writer) => RpcLists.Write(writer, Lists);

    public void Deserialize(NetDataReader reader) => Lists = RpcLists.Read<LeveledListData>(reader);
}
