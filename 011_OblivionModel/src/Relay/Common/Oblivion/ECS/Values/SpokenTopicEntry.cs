using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>One spoken topic entry: which topic and the reference that spoke it.</summary>
public struct SpokenTopicEntry : INetSerializable
{
    public uint TopicId;
    public uint SpeakerRefId;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(TopicId);
        writer.Put(SpeakerRefId);
    }

    public void Deserialize(NetDataReader reader)
    {
        TopicId = reader.GetUInt();
        SpeakerRefId = reader.GetUInt();
    }
}
