// Stand-in for BraviLor.Api.Idents' wire forms of FullCellId (the area number, then the cell number) and of AreaId.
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

public static class AreaIdExtensions
{
    public static void Serialize(this in AreaId areaId, NetDataWriter writer) => writer.Put(areaId.Value);

    public static void Deserialize(this ref AreaId areaId, NetDataReader reader) => areaId = new AreaId(reader.GetInt());
}
