using Microsoft.Extensions.Logging;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Syncs health, magicka and fatigue of mapped actors: the game writes those of the actors this client owns, and sets
/// the others' to theirs.
/// </summary>
internal class VitalsSyncSystem(OblivionMpEventBus eventBus, ILogger logger)
    : NativeQuerySystem<MetadataComponent, MappingComponent<nint>, VitalsComponent>(logger)
{
    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }
}
