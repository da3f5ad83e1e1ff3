/*
 * Runs the inherited native query over entities that carry metadata, a MappingComponent<nint>, a
 * shared character identity and a local character identity. The group update is skipped unless the
 * event bus reports a gameplay level.
 */
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.Interop.Systems;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Systems;

internal class CharacterIdentitySyncSystem : NativeQuerySystem<MetadataComponent, MappingComponent<nint>, CharacterIdentityComponent, LocalCharacterIdentityComponent>
{
    private OblivionMpEventBus _eventBus;
    public CharacterIdentitySyncSystem(OblivionMpEventBus eventBus, ILogger logger) : base(logger)
    {
        _eventBus = eventBus;
    }

    protected override void OnUpdateGroup()
    {
        // When this check fails, none of the base group's update work runs for the frame.
        if (_eventBus.IsGameplayLevel)
        {
            base.OnUpdateGroup();
        }
    }
}
