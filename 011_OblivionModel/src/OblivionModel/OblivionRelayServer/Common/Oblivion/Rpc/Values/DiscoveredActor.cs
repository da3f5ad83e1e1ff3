using System.Numerics;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// One placed actor or furniture ref a client found in a cell (read as is from the game's discovery list).
/// </summary>
public struct DiscoveredActor : INetSerializable
{
    public uint RefId;
    public uint BaseId;
    public Vector3 Position;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(RefId);
        writer.Put(BaseId);
        writer.Put(Position.X);
        writer.Put(Position.Y);
        writer.Put(Position.Z);
    }

    public void Deserialize(NetDataReader reader)
    {
        RefId = reader.GetUInt();
        BaseId = reader.GetUInt();
        Position = new Vector3(reader.GetFloat(), reader.GetFloat(), reader.GetFloat());
    }
}
