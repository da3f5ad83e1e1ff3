/*
 * Holds one quest's network snapshot: its id, a fixed-capacity name and stage text, the current
 * stage, its phase and its audience. Deserialize reads the fields in exactly the order Serialize
 * writes them.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Generators;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

[DeriveSaveSerializable]
public partial struct QuestEntry : INetSerializable, ISaveSerializable
{
    public uint QuestId;
    public NativeString64 Name;
    public NativeString256 StageText;
    public byte CurrentStage;
    public QuestPhase Phase;
    public AudienceKind Audience;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(QuestId);
        Name.Serialize(writer);
        StageText.Serialize(writer);
        writer.Put(CurrentStage);
        // Phase and Audience each go over the wire as one byte and are cast back to their enums
        // when read.
        writer.Put((byte)Phase);
        writer.Put((byte)Audience);
    }

    public void Deserialize(NetDataReader reader)
    {
        QuestId = reader.GetUInt();
        Name.Deserialize(reader);
        StageText.Deserialize(reader);
        CurrentStage = reader.GetByte();
        Phase = (QuestPhase)reader.GetByte();
        Audience = (AudienceKind)reader.GetByte();
    }
}
