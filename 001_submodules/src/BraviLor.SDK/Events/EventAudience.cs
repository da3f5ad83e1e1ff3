/*
 * Names who an event is addressed to: every player, one player, one area or one cell. Only the
 * member that matches Kind is set and the others stay default, so check Kind before reading
 * Player, Area or Cell.
 */
using BraviLor.Api.Idents;
using BraviLor.SDK.Attributes;

namespace BraviLor.SDK.Events;

internal readonly struct EventAudience
{
    private EventAudience(EventScope scope, PlayerId player, AreaId area, FullCellId cell)
    {
        Kind = scope;
        Player = player;
        Area = area;
        Cell = cell;
    }

    public EventScope Kind { get; }

    public PlayerId Player { get; }

    public AreaId Area { get; }

    public FullCellId Cell { get; }

    /// <summary>
    /// Global carries no target, so all three target members are default.
    /// </summary>
    public static EventAudience Global { get; } = new(EventScope.Global, default, default, default);

    public static EventAudience Single(PlayerId player) => new(EventScope.Single, player, default, default);
    public static EventAudience InArea(AreaId area) => new(EventScope.Area, default, area, default);
    public static EventAudience InCell(FullCellId cell) => new(EventScope.Cell, default, default, cell);
}
