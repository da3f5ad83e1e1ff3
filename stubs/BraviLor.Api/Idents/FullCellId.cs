// Stand-in for BraviLor.Api.Idents.FullCellId: one cell named by its area and its number in that area.
using System.Runtime.CompilerServices;
using LiteNetLib.Utils;

namespace BraviLor.Api.Idents;

public readonly record struct FullCellId(AreaId AreaId, CellId CellId) : INetSerializable
{
    void INetSerializable.Serialize(NetDataWriter writer) => this.Serialize(writer);

    void INetSerializable.Deserialize(NetDataReader reader) => Unsafe.AsRef(in this).Deserialize(reader);
}
