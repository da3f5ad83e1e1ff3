using System.Numerics;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Rpc.Values;

/// <summary>
/// A creature a client's spell summoned: the client's request number, what and where it is, its level and
/// whether (and in how many seconds) it expires.
/// </summary>
public struct SummonRequestData : INetSerializable
{
    public uint RequestId;
    public uint BaseId;
    public Vector3 Position;
    public float Rotation;
    public ushort Level;
    public bool Expires;
    public float RemainingSeconds;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(RequestId);
        writer.Put(BaseId);
        writer.Put(Position.X);
        writer.Put(Position.Y);
        writer.Put(Position.Z);
        writer.Put(Rotation);
        writer.Put(Level);
        writer.Put(Expires);
        writer.Put(RemainingSeconds);
    }

    public void Deserialize(NetDataReader reader)
    {
        RequestId = reader.GetUInt();
        BaseId = reader.GetUInt();
        Position = new Vector3(reader.GetFloat(), reader.GetFloat(), reader.GetFloat());
        Rotation = reader.GetFloat();
        Level = reader.GetUShort();
        Expires = reader.GetBool();
        RemainingSeconds = reader.GetFloat();
    }
}
