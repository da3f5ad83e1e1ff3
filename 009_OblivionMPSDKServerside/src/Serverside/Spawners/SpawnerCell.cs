using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMP.SDK.Serverside.Spawners;

public static class SpawnerCell
{
    /// <summary>The cell a placed spawner was saved in: tamriel coordinates for exteriors and a generated id for interiors.</summary>
    public static FullCellId ToFullCellId(this in ParentCell parentCell, AreaId area) => new(area, parentCell.Kind switch
    {
        ParentCellKind.Exterior => OblivionCellIds.Exterior(parentCell.X, parentCell.Y),
        ParentCellKind.Interior => OblivionCellIds.Interior,
        _ => throw new ArgumentOutOfRangeException(nameof(parentCell.Kind), parentCell.Kind, "Unhandled parent cell kind."),
    });
}
