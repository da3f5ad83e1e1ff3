using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside;

/// <summary>
/// The in-game clock on the server, read off the Time component on area archetypes.
/// </summary>
public sealed class SessionClock(IEntities entities)
{
    /// <summary>
    /// Game-hours since game-day zero in the area's own clock; 0 when the area is unknown.
    /// </summary>
    public float NowGameHours(AreaId area)
    {
        if (!entities.TryLookup(area, out Area areaEntity))
            return 0f;

        var time = areaEntity.As<Time>();
        return time.GameDaysPassed * 24f + time.GameHour;
    }
}
