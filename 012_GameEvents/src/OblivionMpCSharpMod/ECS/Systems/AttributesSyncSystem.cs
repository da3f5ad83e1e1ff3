using Microsoft.Extensions.Logging;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Syncs the attributes of mapped main characters (effects, skills, social): the game writes the local player's, and
/// gives the others' pawns theirs.
/// </summary>
internal class AttributesSyncSystem(OblivionMpEventBus eventBus, ILogger logger)
    : NativeQuerySystem<MetadataComponent, MappingComponent<nint>, SkillAttributesComponent, EffectsAttributesComponent, SocialAttributesComponent>(logger)
{
    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }
}
