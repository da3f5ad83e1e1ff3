using Microsoft.Extensions.Logging;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Syncs the journal: the game shows the quests and compass targets the server projected on the local player's entity
/// (the player entity whose PlayerScopeComponent names the local player).
/// </summary>
internal class JournalSyncSystem(OblivionMpEventBus eventBus, ILogger logger)
    : NativeQuerySystem<MetadataComponent, PlayerScopeComponent, JournalComponent>(logger)
{
    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }
}
