using Microsoft.Extensions.Logging;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Shows each mapped object while its entity is present, and hides it while the entity is disabled or destroyed.
/// </summary>
internal class VisibilityUpdateSystem(OblivionMpEventBus eventBus, ILogger logger)
    : NativeQuerySystem<MetadataComponent, MappingComponent<nint>, PresenceComponent>(logger)
{
    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }
}
