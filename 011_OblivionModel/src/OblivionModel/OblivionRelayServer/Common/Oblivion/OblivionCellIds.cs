using BraviLor.Api.Idents;

namespace BraviLor.Relay.Common.Oblivion;

/// <summary>
/// The cell numbers Oblivion's cells have inside their area: an interior area is one cell; an exterior cell is
/// named by its grid coordinates, packed as 15-bit two's complement values under a set top bit (so no
/// exterior cell is the interior one).
/// </summary>
public static class OblivionCellIds
{
    private const int MinCoordinate = -(1 << 14);
    private const int MaxCoordinate = (1 << 14) - 1;

    public static CellId Interior { get; } = new(0);

    public static CellId Exterior(int x, int y)
    {
        if (x is < MinCoordinate or > MaxCoordinate) throw new ArgumentOutOfRangeException(nameof(x), x, "Exterior cell coordinate out of range");
        if (y is < MinCoordinate or > MaxCoordinate) throw new ArgumentOutOfRangeException(nameof(y), y, "Exterior cell coordinate out of range");

        return new CellId(0x8000_0000u | ((uint)(x & 0x7FFF) << 15) | (uint)(y & 0x7FFF));
    }
}
