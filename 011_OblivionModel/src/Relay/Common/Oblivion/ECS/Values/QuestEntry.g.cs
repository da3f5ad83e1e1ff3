using System.ComponentModel;
using BraviLor.Api.Saves;
using BraviLor.Native.Container;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public partial struct QuestEntry
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("QuestId"); writer.Write(QuestId);
        writer.Name("Name"); writer.BeginObject(); writer.Name("wide"); writer.Write(Name.IsWide); writer.Name("value"); writer.Write(Name.ToString()); writer.EndObject();
        writer.Name("StageText"); writer.BeginObject(); writer.Name("wide"); writer.Write(StageText.IsWide); writer.Name("value"); writer.Write(StageText.ToString()); writer.EndObject();
        writer.Name("CurrentStage"); writer.Write(CurrentStage);
        writer.Name("Phase"); writer.Write((byte)Phase);
        writer.Name("Audience"); writer.Write((byte)Audience);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("QuestId")) QuestId = reader.ReadUInt();
        if (reader.TryName("Name")) { reader.BeginObject(); reader.Name("wide"); var wide = reader.ReadBool(); reader.Name("value"); var value = reader.ReadString(); Name = new NativeString64(value, wide); reader.EndObject(); }
        if (reader.TryName("StageText")) { reader.BeginObject(); reader.Name("wide"); var wide = reader.ReadBool(); reader.Name("value"); var value = reader.ReadString(); StageText = new NativeString256(value, wide); reader.EndObject(); }
        if (reader.TryName("CurrentStage")) CurrentStage = reader.ReadByte();
        if (reader.TryName("Phase")) Phase = (QuestPhase)reader.ReadByte();
        if (reader.TryName("Audience")) Audience = (AudienceKind)reader.ReadByte();
        reader.EndObject();
    }
}
