/*
 * Tracks whether an entity has followed a player through a load door and sets where the entity
 * should be handed off to. The door-follow checks read the DoorFollow component. IsInAnotherArea
 * runs them before it looks up the entity's scope cell. ReturnThroughDoor and Mark write the
 * CellHandoffTarget component.
 */
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.World;

internal sealed class CellHandoffs
{
    private readonly IEntities _entities;

    private readonly ILogger _logger;

    public CellHandoffs(IEntities entities, ILogger logger)
    {
        _entities = entities;
        _logger = logger;
    }

    public bool IsFollowingThroughDoor(EntityHandle entity, PlayerId player)
    {
        if (!entity.TryAs<DoorFollow>(out var follow))
            return false;

        return follow.Result == DoorFollowResult.Followed && follow.FollowedPlayer == player;
    }

    public bool IsLeftThroughDoorOn(EntityHandle entity, PlayerId player)
    {
        if (!entity.TryAs<DoorFollow>(out var follow))
            return false;

        return follow.Result == DoorFollowResult.Left && follow.FollowedPlayer == player;
    }

    public bool IsInAnotherArea(EntityHandle entity, FullCellId cellId, PlayerId reporter, out Cell entityCell)
    {
        entityCell = default;
        // An entity following the reporter counts as being in the same area whatever its scope
        // says, and entityCell stays default.
        if (IsFollowingThroughDoor(entity, reporter))
            return false;

        // If the entity has no scope cell, it is not treated as being in another area.
        if (!_entities.TryGetScope(ref entity, ref entityCell))
            return false;

        // Only AreaId is compared, so two different cells in the same area give false.
        return entityCell.FullCellId.AreaId != cellId.AreaId;
    }

    public void ReturnThroughDoor(EntityHandle entity, FullCellId cellId)
    {
        var follow = entity.As<DoorFollow>();
        follow.Result = DoorFollowResult.Unknown;
        follow.FollowedPlayer = default;

        Cell scope = default;
        if (entity.TryAs<CellHandoffTarget>(out var handoff))
        {
            // If the entity's scope is already cellId, the target is cleared to default.
            // Otherwise, including when no scope is found, the target becomes cellId.
            handoff.Cell = _entities.TryGetScope(ref entity, ref scope) && scope.FullCellId == cellId
                ? default
                : cellId;
        }

        _logger.LogInformation("Npc {EntityId} came back through its load door into {CellId}", entity, cellId);
    }

    public void Mark(EntityHandle entity, FullCellId cellId)
    {
        if (!entity.TryAs<CellHandoffTarget>(out var handoff))
            return;

        // Any known parent cell kind keeps the entity in place, and no handoff target is written.
        if (entity.As<ParentCell>().Kind != ParentCellKind.Unknown)
        {
            _logger.LogInformation("Entity {EntityId} stays where it is instead of {CellId}, its owner still sees it", entity, cellId);
            return;
        }

        // If the target is unchanged, the write and the debug log are skipped.
        if (handoff.Cell == cellId)
            return;

        handoff.Cell = cellId;
        _logger.LogDebug("Ref already has entity {EntityId}, it is in {CellId} now", entity, cellId);
    }
}
