// Stand-in for BraviLor.Api.Idents' wire form of FullCellId: the area number, then the cell number.
using LiteNetLib.Utils;

namespace BraviLor.Api.Idents;

public static class FullCellIdExtensions
{
    public static void Serialize(this in FullCellId cellId, NetDataWriter writer)
    {
        writer.Put(cellId.AreaId.Value);
        writer.Put(cellId.CellId.Value);
    }

    public static void Deserialize(this ref FullCellId cellId, NetDataReader reader)
    {
        var area = new AreaId(reader.GetInt());
        cellId = new FullCellId(area, new CellId(reader.GetUInt()));
    }
}
