using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
/// Linked path points of placed entities.
/// </summary>
[Service]
internal sealed partial class PathPoints
{
    private readonly WorldRefs _worldRefs;
    private readonly ILogger _logger;

    public PathPoints(WorldRefs worldRefs, ILogger logger)
    {
        _worldRefs = worldRefs;
        _logger = logger;
    }

    /// <summary>
    /// Judges a linked path points change without applying it.
    /// </summary>
    /// <param name="origin">Who sent it.</param>
    /// <param name="refId">The form ref of the entity.</param>
    /// <returns>Null when the change is allowed, otherwise why not.</returns>
    public LinkedPathPointsChangeReject? Judge(PlayerId origin, uint refId)
    {
        if (!_worldRefs.TryFind(refId, out var entity) ||
            !entity.TryAs<LinkedPathPointsState>(out _))
        {
            _logger.LogWarning(
                "Linked path points change on {RefId:X} from {Origin}: no entity with path points holds that ref",
                refId, origin);

            return LinkedPathPointsChangeReject.NoEntity;
        }

        return null;
    }

    /// <summary>
    /// Sets the linked path points.
    /// </summary>
    /// <param name="origin">Who sent it, for the log.</param>
    /// <param name="refId">The form ref of the entity.</param>
    /// <param name="state">The linked path points.</param>
    public void Change(PlayerId origin, uint refId, LinkedPathPoints state)
    {
        if (!_worldRefs.TryFind(refId, out var entity) ||
            !entity.TryAs<LinkedPathPointsState>(out var linked))
        {
            _logger.LogError(
                "Linked path points change on {RefId:X} from {Origin} passed validation, yet no entity with path points holds that ref",
                refId, origin);

            return;
        }

        linked.State = state;

        _logger.LogInformation("{RefId:X} linked path points {State} by a script of {Origin}", refId, state, origin);
    }
}
