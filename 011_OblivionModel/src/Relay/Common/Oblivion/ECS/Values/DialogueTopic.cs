/*
 * Carries a dialogue topic's metadata over the network: ids, a fixed-capacity name, the speaker's
 * base id and two stage bytes. Deserialize reads the fields in exactly the order Serialize writes
 * them.
 */
using LiteNetLib.Utils;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;


namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

/// <summary>Lightweight metadata about a single dialogue topic.</summary>
public struct DialogueTopic : INetSerializable
{
    public uint TopicId;
    public uint QuestId;
    public NativeString64 Name;
    public uint SpeakerBaseId;
    /// <summary>
    /// Each stage bound is a single byte, so it holds a value from 0 to 255.
    /// </summary>
    public byte StageAtLeast;
    public byte StageBelow;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(TopicId);
        writer.Put(QuestId);
        Name.Serialize(writer);
        writer.Put(SpeakerBaseId);
        writer.Put(StageAtLeast);
        writer.Put(StageBelow);
    }

    public void Deserialize(NetDataReader reader)
    {
        TopicId = reader.GetUInt();
        QuestId = reader.GetUInt();
        Name.Deserialize(reader);
        SpeakerBaseId = reader.GetUInt();
        StageAtLeast = reader.GetByte();
        StageBelow = reader.GetByte();
    }
}
