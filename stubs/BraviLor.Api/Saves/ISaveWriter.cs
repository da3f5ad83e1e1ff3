// Stand-in for BraviLor.Api.Saves.ISaveWriter: writes a save as nested objects of named values and arrays.
namespace BraviLor.Api.Saves;

public interface ISaveWriter
{
    void BeginObject();
    void EndObject();
    void BeginArray(int count);
    void EndArray();
    void Name(string name);
    void Write(bool value);
    void Write(byte value);
    void Write(ushort value);
    void Write(int value);
    void Write(uint value);
    void Write(float value);
    void Write(double value);
    void Write(string value);
}
