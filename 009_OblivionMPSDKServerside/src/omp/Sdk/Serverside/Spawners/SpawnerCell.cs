/*
 * Pairs the given area with a cell id for the parent cell: the single interior id for interiors,
 * or an exterior id built from the parent's X and Y.
 */
using System;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Sdk.Serverside.Spawners;

public static class SpawnerCell
{
    public static FullCellId ToFullCellId(this in ParentCell parentCell, AreaId area)
    {
        // Kinds other than interior or exterior throw ArgumentOutOfRangeException.
        CellId cell = parentCell.Kind switch
        {
            ParentCellKind.Interior => OblivionCellIds.Interior,
            ParentCellKind.Exterior => OblivionCellIds.Exterior(parentCell.X, parentCell.Y),
            _ => throw new ArgumentOutOfRangeException(nameof(parentCell.Kind), parentCell.Kind, "Unhandled parent cell kind.")
        };
        return new FullCellId(area, cell);
    }
}
