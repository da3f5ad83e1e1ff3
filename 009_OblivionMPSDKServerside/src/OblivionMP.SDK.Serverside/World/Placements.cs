using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using System.Numerics;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
/// Where placed entities are.
/// </summary>
/// <remarks>
/// The judge is pure and applies nothing.
/// </remarks>
[Service]
internal sealed partial class Placements
{
    private readonly IEntities _entities;
    private readonly WorldRefs _worldRefs;
    private readonly ILogger _logger;

    public Placements(IEntities entities, WorldRefs worldRefs, ILogger logger)
    {
        _entities = entities;
        _worldRefs = worldRefs;
        _logger = logger;
    }

    /// <summary>
    /// Judges a placement change without applying it.
    /// </summary>
    /// <param name="origin">Who sent it.</param>
    /// <param name="refId">The form ref of the placed object.</param>
    /// <param name="cellId">The cell the placed object is said to be in.</param>
    /// <returns>Null when the change is allowed, otherwise why not.</returns>
    public PlacementChangeReject? Judge(PlayerId origin, uint refId, FullCellId cellId)
    {
        if (!_worldRefs.TryFind(refId, out var entity) || !entity.TryAs<Transform>(out _))
        {
            _logger.LogWarning("Placement change on {RefId:X} from {Origin}: no placed entity holds that ref", refId, origin);

            return PlacementChangeReject.NoEntity;
        }

        Cell cell = default;
        if (!_entities.TryGetScope<Cell>(ref entity, ref cell) || cell.FullCellId != cellId)
        {
            _logger.LogWarning(
                "Placement change on {RefId:X} from {Origin}: it moved to {Cell}, which is not the cell it is in",
                refId, origin, cellId);

            return PlacementChangeReject.OtherCell;
        }

        return null;
    }

    /// <summary>
    /// Sets a placed object's position and rotation.
    /// </summary>
    /// <param name="origin">Who sent it, for the log.</param>
    /// <param name="refId">The form ref of the placed object.</param>
    /// <param name="position">The position.</param>
    /// <param name="rotation">The rotation.</param>
    public void Change(PlayerId origin, uint refId, Vector3 position, float rotation)
    {
        if (!_worldRefs.TryFind(refId, out var entity) ||
            !entity.TryAs<Transform>(out var transform))
        {
            _logger.LogError("Placement change on {RefId:X} from {Origin} passed validation, yet no placed entity holds that ref", refId, origin);

            return;
        }

        transform.Position = position;
        transform.Rotation = rotation;

        _logger.LogInformation("{RefId:X} placed at {Position} by a script of {Origin}", refId, position, origin);
    }

    /// <summary>
    /// Refuses a client's location ask by marking this server's own transform as changed.
    /// </summary>
    /// <param name="refId">The form ref the client asked about.</param>
    public void Refuse(uint refId)
    {
        if (!_worldRefs.TryFind(refId, out var entity) ||
            !entity.TryAs<Transform>(out _))
        {
            return;
        }

        entity.GetComponent<TransformComponent>().MarkChangedFromApi();
    }
}
