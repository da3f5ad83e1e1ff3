using LiteNetLib.Utils;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;

namespace BraviLor.Relay.Common.Oblivion.Rpc;

/// <summary>
/// The script variables a peer reports for one ref, with the roll index they were read at.
/// </summary>
public struct ScriptVariablesData : INetSerializable
{
    public uint RollIndex;
    public List<ScriptVariable> Variables;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(RollIndex);
        RpcLists.Write(writer, Variables);
    }

    public void Deserialize(NetDataReader reader)
    {
        RollIndex = reader.GetUInt();
        Variables = RpcLists.Read<ScriptVariable>(reader);
    }
}
