// Stand-in for BraviLor.Api.Saves.ISaveReader: reads back what an ISaveWriter wrote. TryName moves to the named
// value of the current object if it is there (saves of older versions may lack it).
namespace BraviLor.Api.Saves;

public interface ISaveReader
{
    void BeginObject();
    void EndObject();
    void BeginArray();
    void EndArray();
    bool HasMoreElements();
    bool TryName(string name);
    void Name(string name);
    bool ReadBool();
    byte ReadByte();
    ushort ReadUShort();
    int ReadInt();
    uint ReadUInt();
    float ReadFloat();
    double ReadDouble();
    string ReadString();
}
