/*
 * Checks the id types and the coordinate conversion: FormId round-trips and compares by value,
 * exterior cell ids stay distinct from each other and from the interior id, server-assigned ref
 * ids begin at a fixed boundary, and TES placements map into Unreal space.
 */
using System.Numerics;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Tests;

public class IdTests
{
    [Fact]
    public void A_form_id_compares_casts_and_crosses_the_wire_by_its_value()
    {
        var writer = new NetDataWriter();
        writer.Put(new FormId(0x00012EB7));
        var read = new NetDataReader(writer).Get<FormId>();

        Assert.Equal(new FormId(0x00012EB7), read);
        Assert.True(read != new FormId(0x00012EB8));
        Assert.Equal(0x00012EB7u, (uint)read);
    }

    [Fact]
    public void Every_exterior_cell_has_its_own_id_and_none_is_the_interior()
    {
        // The cells mix signs and include the corner (16383, -16384), so sign handling and the
        // extremes are covered; 16384 for x falls outside the range.
        var cells = new[] { (0, 0), (1, 0), (0, 1), (-1, 0), (0, -1), (-1, -1), (16383, -16384) };
        var ids = cells.Select(c => OblivionCellIds.Exterior(c.Item1, c.Item2)).ToList();

        Assert.Equal(cells.Length, ids.Distinct().Count());
        Assert.DoesNotContain(OblivionCellIds.Interior, ids);
        Assert.Throws<ArgumentOutOfRangeException>(() => OblivionCellIds.Exterior(16384, 0));
    }

    [Fact]
    public void Server_assigned_ref_ids_start_at_0xFFF00000()
    {
        // One below the boundary is still not server-assigned.
        Assert.False(OblivionRefIds.IsServerAssigned(0xFFEFFFFF));
        Assert.True(OblivionRefIds.IsServerAssigned(0xFFF00000));
    }

    [Fact]
    public void A_tes_placement_becomes_unreal_centimetres_with_y_flipped_and_a_wrapped_yaw()
    {
        // Each axis scales by 1.42875 and y changes sign, so 200 becomes -285.75.
        Assert.Equal(new Vector3(142.875f, -285.75f, 1.42875f), TesUnrealSpace.ToUnrealLocation(new Vector3(100, 200, 1)));
        // The expectations fit degrees minus 90, wrapped into (-180, 180]: π gives 180 − 90 = 90,
        // and −π/2 gives −180, reported as 180.
        Assert.Equal(-90f, TesUnrealSpace.ToUnrealYawDegrees(0f), 3);
        Assert.Equal(90f, TesUnrealSpace.ToUnrealYawDegrees(MathF.PI), 3);
        Assert.Equal(180f, TesUnrealSpace.ToUnrealYawDegrees(-MathF.PI / 2), 3);
    }
}
