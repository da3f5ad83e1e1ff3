// Stand-in for BraviLor.Relay.Server.Sdk.Players.PlayerApiPointers: the native server's player lookups.
namespace BraviLor.Relay.Server.Sdk.Players;

public unsafe struct PlayerApiPointers
{
    public nint Context;

    /// <summary>(context, area, result, capacity) → how many connected players are in the area; the first capacity
    /// are written.</summary>
    public delegate* unmanaged<nint, int, byte*, int, int> PlayersInArea;

    /// <summary>(context, area, cell, result, capacity) → how many connected players are in the cell.</summary>
    public delegate* unmanaged<nint, int, uint, byte*, int, int> PlayersInCell;

    /// <summary>(context, player): hands each cell the player is master of to another player in it.</summary>
    public delegate* unmanaged<nint, byte, void> RotateCellMasters;
}
