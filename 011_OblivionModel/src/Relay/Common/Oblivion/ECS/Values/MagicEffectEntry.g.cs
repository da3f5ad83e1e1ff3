using System.ComponentModel;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public partial struct MagicEffectEntry
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public void WriteSave(ISaveWriter writer, ISaveWriteContext context)
    {
        writer.BeginObject();
        writer.Name("EffectCode"); writer.Write(EffectCode);
        writer.Name("Magnitude"); writer.Write(Magnitude);
        writer.Name("Area"); writer.Write(Area);
        writer.Name("Duration"); writer.Write(Duration);
        writer.Name("Range"); writer.Write((int)Range);
        writer.Name("ActorValueOrOther"); writer.Write(ActorValueOrOther);
        writer.EndObject();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public void ReadSave(ISaveReader reader, ISaveLoadContext context)
    {
        reader.BeginObject();
        if (reader.TryName("EffectCode")) EffectCode = reader.ReadUInt();
        if (reader.TryName("Magnitude")) Magnitude = reader.ReadUInt();
        if (reader.TryName("Area")) Area = reader.ReadUInt();
        if (reader.TryName("Duration")) Duration = reader.ReadUInt();
        if (reader.TryName("Range")) Range = (MagicEffectRange)reader.ReadInt();
        if (reader.TryName("ActorValueOrOther")) ActorValueOrOther = reader.ReadUInt();
        reader.EndObject();
    }
}
