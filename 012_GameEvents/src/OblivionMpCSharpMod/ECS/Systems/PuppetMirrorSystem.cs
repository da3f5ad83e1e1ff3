using Microsoft.Extensions.Logging;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems;

/// <summary>
/// Mirrors puppets onto the game world: each pawn of an entity another machine simulates (which the sync systems
/// move) has its reference of the game world (the local ref id) put where the pawn is, so the game's own logic finds it
/// there. The game leaves alone the pawns of the entities this client owns.
/// </summary>
internal class PuppetMirrorSystem(OblivionMpEventBus eventBus, ILogger logger)
    : NativeQuerySystem<MetadataComponent, MappingComponent<nint>, LocalRefIdComponent>(logger)
{
    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }
}
