// Stand-in for BraviLor.Api.Multiplayer.Serialization.IRelaySerializer: the serializer handed to RPC handlers, for
// values the generated code does not write field by field.
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Serialization;

public interface IRelaySerializer
{
    void SerializeObject<T>(NetDataWriter writer, T value);

    T DeserializeObject<T>(NetDataReader reader);
}
