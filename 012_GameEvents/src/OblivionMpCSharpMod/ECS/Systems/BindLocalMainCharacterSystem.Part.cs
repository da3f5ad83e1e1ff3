using Friflo.Engine.ECS;
using Microsoft.Extensions.Logging;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Entities;
using OblivionMpCSharpMod.State;

namespace OblivionMpCSharpMod.ECS.Systems;

// The other half of BindLocalMainCharacterSystem: binding the character's entity to the pawn, and reporting what the
// server wrote into it applied. It runs after the sync systems, so what they applied this tick is reported.
internal partial class BindLocalMainCharacterSystem
{
    private readonly OblivionMpEntityActorState _entityActorState;

    /// <summary>
    /// Maps the character's entity to the pawn, the game's own player actor: attached, not owned by the mod.
    /// </summary>
    private void Bind(MainCharacterEntity character, nint pawn)
    {
        Entity entity = character.Entity;
        uint refId = _entityActorState.GetLocalPlayerRefId();

        entity.Set(new MappingComponent<nint>(pawn));
        entity.Set(new LocalRefIdComponent { RefId = refId });
        _entityActorState.SetEntityActor(entity, pawn, refId, false);

        _logger.LogInformation("Bound the local main character {NetId} to its pawn (refId={RefId:X8})",
            entity.GetComponent<MetadataComponent>().NetId, refId);
    }

    /// <summary>
    /// The sync systems have applied to the pawn what the server wrote into the character: its entity reports it
    /// applied, clearing its api flags. After a game load the game's player pawn may be a new one: the character is
    /// bound to it first.
    /// </summary>
    private void ReportApplied(MainCharacterEntity character)
    {
        if (_pendingGameLoad)
        {
            nint pawn = _entityActorState.GetLocalPlayerPawn();
            if (pawn == nint.Zero)
            {
                return;
            }

            _pendingGameLoad = false;
            if (pawn != character.Pawn)
            {
                _logger.LogInformation("The game loaded with another player pawn, binding the local main character again");
                _entityActorState.ClearEntityActor(character.Entity);
                Bind(character, pawn);
                return;
            }
        }

        int applied = _apiMask.ClearApiFlags(character.Entity);
        if (applied > 0)
        {
            _logger.LogDebug("Reported {Count} component(s) of the local main character applied", applied);
        }
    }
}
