using System;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.ECS.Entities;
using OblivionMpCSharpMod.GameEvents;
using OblivionMpCSharpMod.Save;
using OblivionMpCSharpMod.State;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Events;
using BraviLor.Api.Multiplayer.ECS.Registry;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Relay.Client.State;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Binds the local player's main character to its in-game pawn once the player has entered an area.
/// </summary>
internal partial class BindLocalMainCharacterSystem : BaseSystem
{
    private readonly ClientState _clientState;
    private readonly OblivionMpPlayerState _playerState;
    private readonly OblivionMpEventBus _eventBus;
    private readonly ApiMaskHelper _apiMask;
    private readonly ILogger _logger;
    private bool _pendingGameLoad = false;

    public BindLocalMainCharacterSystem(ClientState clientState, OblivionMpEntityActorState entityActorState,
        OblivionMpPlayerState playerState, OblivionMpEventBus eventBus, INetworkedComponentRegistry netComponentRegistry,
        IMappedEventManager eventManager, ILogger logger)
    {
        _clientState = clientState;
        _entityActorState = entityActorState;
        _playerState = playerState;
        _eventBus = eventBus;
        _apiMask = new ApiMaskHelper(netComponentRegistry);
        _logger = logger;

        eventManager.RegisterEcsEventHandler<GameLoadedEvent>(_ => _pendingGameLoad = true);
    }

    protected override void OnUpdateGroup()
    {
        if (!_eventBus.IsGameplayLevel)
        {
            return;
        }

        // Don't proceed until the local player's entity exists
        if (!_playerState.LocalPlayerEntity.HasValue)
        {
            return;
        }

        // Wait until the client has entered an area
        if (!_clientState.CurrentAreaId.HasValue)
        {
            return;
        }

        MainCharacterEntity? character = _playerState.LocalMainCharacter;
        if (!character.HasValue)
        {
            return;
        }

        // Bind the pawn once the game has one for the local player
        if (!character.Value.HasPawn)
        {
            nint pawn = _entityActorState.GetLocalPlayerPawn();
            if (pawn != nint.Zero)
            {
                Bind(character.Value, pawn);
            }

            return;
        }

        ReportApplied(character.Value);
    }
}
