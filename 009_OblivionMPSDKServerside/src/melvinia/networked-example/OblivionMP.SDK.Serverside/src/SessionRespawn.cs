using System;
using System.Collections.Generic;

using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes.Core;

namespace OblivionMP.SDK.Serverside;

/// <summary>
/// The session's cell respawn policy: the game-hour cycle and the one-off respawn requests.
/// </summary>
public sealed class SessionRespawn
{
    /// <summary>The cycle the SDK starts with: 72 game-hours.</summary>
    public const float DefaultIntervalGameHours = 72f;

    /// <summary>
    /// The cycle span in game-hours.
    /// </summary>
    public float IntervalGameHours { get; private set; } = DefaultIntervalGameHours;

    public void SetInterval(float gameHours)
    {
        if (!float.IsFinite(gameHours) || gameHours <= 0f)
            throw new ArgumentOutOfRangeException(nameof(gameHours), gameHours, "The respawn interval must be a positive number of game hours.");

        IntervalGameHours = gameHours;
    }

    /// <summary>
    /// Asks for one cell to be respawned.
    /// </summary>
    public void RespawnNow(Cell cell) => RespawnNow(cell.FullCellId);

    internal void RespawnNow(FullCellId cell) => _requested.Add(cell);

    /// <summary>Hands over every cell asked for so far and empties the set.</summary>
    internal HashSet<FullCellId> TakeRequests()
    {
        var requests = _requested;
        _requested = [];
        return requests;
    }

    private HashSet<FullCellId> _requested = [];
}
