using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Client.State;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using Friflo.Engine.ECS;
using OblivionMpCSharpMod.ECS.Entities;

namespace OblivionMpCSharpMod.State;

/// <summary>The local player's entities in the world: its player entity and its main character.</summary>
internal sealed class OblivionMpPlayerState(Store world, ClientState clientState)
{
    /// <summary>The player scope entity of the local player, once the relay replicated it.</summary>
    public Entity? LocalPlayerEntity
    {
        get
        {
            if (clientState.LocalPlayerId is not { } local)
                return null;
            foreach (var entity in world.Query<PlayerScopeComponent>().Entities)
            {
                if (entity.GetComponent<PlayerScopeComponent>().PlayerId == local)
                    return entity;
            }
            return null;
        }
    }

    /// <summary>The local player's main character, once the relay replicated it.</summary>
    public MainCharacterEntity? LocalMainCharacter
    {
        get
        {
            if (clientState.LocalPlayerId is not { } local)
                return null;
            foreach (var entity in world.Query<MainCharacterComponent>().Entities)
            {
                if (entity.GetComponent<MainCharacterComponent>().PlayerId == local)
                    return new MainCharacterEntity(entity);
            }
            return null;
        }
    }
}
