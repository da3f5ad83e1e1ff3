/*
 * Pairs a one-byte sequence number with a one-byte value for network transfer. It is written and
 * read as exactly two bytes, sequence first.
 */
using LiteNetLib.Utils;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>
/// A sequence number paired with a one-byte value.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public struct SequencedSample : INetSerializable
{
    public byte Seq;
    public byte Value;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Seq);
        writer.Put(Value);
    }

    public void Deserialize(NetDataReader reader)
    {
        Seq = reader.GetByte();
        Value = reader.GetByte();
    }
}
