/*
 * Runs the base native query over entities that have metadata, a local reference ID and flora
 * data, but only while a gameplay level is active.
 */
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;

namespace OblivionMpCSharpMod.ECS.Systems;

internal class FloraSyncSystem
    (OblivionMpEventBus eventBus, ILogger logger)
    : NativeQuerySystem<MetadataComponent, LocalRefIdComponent, FloraComponent>(logger)
{
    protected override void OnUpdateGroup()
    {
        if (!eventBus.IsGameplayLevel)
            return;

        base.OnUpdateGroup();
    }
}
