// Stand-in for BraviLor.Relay.Server.Sdk.Players.PlayerApi: the connected players, asked of the native server.
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Server.Sdk.Players;

public sealed unsafe class PlayerApi(PlayerApiPointers pointers) : IPlayers
{
    private const int MaxPlayers = 256;

    public List<PlayerId> InArea(AreaId area)
    {
        var result = stackalloc byte[MaxPlayers];
        return ToList(result, pointers.PlayersInArea(pointers.Context, area.Value, result, MaxPlayers));
    }

    public List<PlayerId> InCell(FullCellId cell)
    {
        var result = stackalloc byte[MaxPlayers];
        return ToList(result, pointers.PlayersInCell(pointers.Context, cell.AreaId.Value, cell.CellId.Value, result, MaxPlayers));
    }

    /// <summary>Asks the native server to give the cells this player is master of to other players in them.</summary>
    public void RotateCellMasters(PlayerId player)
    {
        if (pointers.RotateCellMasters != null)
            pointers.RotateCellMasters(pointers.Context, player.Value);
    }

    private static List<PlayerId> ToList(byte* players, int count)
    {
        var list = new List<PlayerId>(count);
        for (var i = 0; i < Math.Min(count, MaxPlayers); i++)
            list.Add(new PlayerId(players[i]));
        return list;
    }
}
