/*
 * Carries one form type and the actors of that type. The type travels as a single byte, then the
 * list in RpcLists' count-then-elements form, and Deserialize reads both back in the same order.
 */
using LiteNetLib.Utils;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// The refs of one form type a client found in a cell.
/// </summary>
public struct DiscoveredCellActorsData : INetSerializable
{
    public FormType FormType;
    public List<DiscoveredActor> Actors;

    public DiscoveredCellActorsData(FormType formType, List<DiscoveredActor> actors)
    {
        FormType = formType;
        Actors = actors;
    }

    public void Serialize(NetDataWriter writer)
    {
        // The byte cast keeps only the low eight bits, so a FormType value above 255 would not
        // survive the round trip.
        writer.Put((byte)FormType);
        RpcLists.Write(writer, Actors);
    }

    public void Deserialize(NetDataReader reader)
    {
        FormType = (FormType)reader.GetByte();
        Actors = RpcLists.Read<DiscoveredActor>(reader);
    }
}
