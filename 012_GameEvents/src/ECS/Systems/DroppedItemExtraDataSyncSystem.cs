/*
 * Runs the inherited native query over entities carrying metadata, a local ref ID, dropped-item
 * extra data and a stack count. The whole group update is skipped unless the event bus reports a
 * gameplay level.
 */
using Microsoft.Extensions.Logging;
using OblivionMpCSharpMod.ECS.Components;
using OblivionMpCSharpMod.Interop.Systems;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMpCSharpMod.ECS.Systems;

internal class DroppedItemExtraDataSyncSystem : NativeQuerySystem<MetadataComponent, LocalRefIdComponent, DroppedItemExtraDataComponent, StackCountComponent>
{
    readonly OblivionMpEventBus _eventBus;

    public DroppedItemExtraDataSyncSystem(OblivionMpEventBus eventBus, ILogger logger) : base(logger)
    {
        _eventBus = eventBus;
    }

    protected override void OnUpdateGroup()
    {
        // The event bus is the only state this system holds, and it is used only for this check.
        if (_eventBus.IsGameplayLevel)
        {
            base.OnUpdateGroup();
        }
    }
}
