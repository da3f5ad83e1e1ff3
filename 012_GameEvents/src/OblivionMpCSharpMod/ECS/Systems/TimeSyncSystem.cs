using Microsoft.Extensions.Logging;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Syncs the game clock with the area's: the game takes the hour, the days passed and the time scale of the area it
/// plays.
/// </summary>
internal class TimeSyncSystem(OblivionMpEventBus eventBus, ILogger logger)
    : NativeQuerySystem<MetadataComponent, TimeComponent>(logger)
{
    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }
}
