// Stand-in for BraviLor.Relay.Server.Sdk.Players.IPlayers: which connected players are in an area or a cell.
using BraviLor.Api.Idents;

namespace BraviLor.Relay.Server.Sdk.Players;

public interface IPlayers
{
    List<PlayerId> InArea(AreaId area);

    List<PlayerId> InCell(FullCellId cell);
}
