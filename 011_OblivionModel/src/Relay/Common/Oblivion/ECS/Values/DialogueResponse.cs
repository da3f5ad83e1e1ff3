/*
 * Carries one topic response over the network as a topic id followed by a fixed-capacity text. The
 * reader must consume the fields in that same order.
 */
using LiteNetLib.Utils;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>One response on a topic.</summary>
public struct DialogueResponse : INetSerializable
{
    public uint TopicId;
    public NativeString256 Text;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(TopicId);
        Text.Serialize(writer);
    }

    public void Deserialize(NetDataReader reader)
    {
        TopicId = reader.GetUInt();
        Text.Deserialize(reader);
    }
}
