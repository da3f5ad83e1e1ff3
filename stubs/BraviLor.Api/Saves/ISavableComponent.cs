// Stand-in for BraviLor.Api.Saves.ISavableComponent: a component stored in saves under a name and a version.
namespace BraviLor.Api.Saves;

public interface ISavableComponent
{
    string SaveName { get; }

    ushort SaveVersion { get; }

    void WriteSave(ISaveWriter writer, ISaveWriteContext context);

    void ReadSave(ISaveReader reader, ISaveLoadContext context);
}
