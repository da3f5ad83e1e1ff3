/*
 * Sends a drop location as 24 bytes: the area id, the cell id, the position's X, Y and Z, and the
 * yaw.
 */
using System.Numerics;
using LiteNetLib.Utils;
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion.Rpc;

/// <summary>
/// Where a dropped stack lands in the world: its cell, position and yaw.
/// </summary>
public struct ItemPlacement : INetSerializable
{
    public FullCellId Cell;
    public Vector3 Position;
    public float Rotation;

    public void Serialize(NetDataWriter writer)
    {
        writer.Put(Cell.AreaId.Value);
        writer.Put(Cell.CellId.Value);
        writer.Put(Position.X);
        writer.Put(Position.Y);
        writer.Put(Position.Z);
        writer.Put(Rotation);
    }

    public void Deserialize(NetDataReader reader)
    {
        // Reads in the order Serialize writes, with the area id as an int and the cell id as a
        // uint, so the two methods must change together.
        Cell = new FullCellId(new AreaId(reader.GetInt()), new CellId(reader.GetUInt()));
        Position = new Vector3(reader.GetFloat(), reader.GetFloat(), reader.GetFloat());
        Rotation = reader.GetFloat();
    }
}
