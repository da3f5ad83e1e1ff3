// Stand-in for BraviLor.Api.Saves.ISaveSerializable: a value that writes itself to a save and reads itself back.
namespace BraviLor.Api.Saves;

public interface ISaveSerializable
{
    void WriteSave(ISaveWriter writer, ISaveWriteContext context);

    void ReadSave(ISaveReader reader, ISaveLoadContext context);
}
