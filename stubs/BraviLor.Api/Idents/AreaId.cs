// Stand-in for BraviLor.Api.Idents.AreaId: the relay's number for one routing area (a worldspace or interior).
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;

namespace BraviLor.Api.Idents;

public readonly record struct AreaId(int Value) : INetSerializable
{
    void INetSerializable.Serialize(NetDataWriter writer) => writer.Put(Value);

    void INetSerializable.Deserialize(NetDataReader reader) => Unsafe.AsRef(in this) = new AreaId(reader.GetInt());
}
