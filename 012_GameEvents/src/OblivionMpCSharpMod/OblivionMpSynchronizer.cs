using Friflo.Engine.ECS.Systems;
using Microsoft.Extensions.Logging;
using BraviLor.Api.DI;
using BraviLor.Api.ECS.Worlds;
using OblivionMpCSharpMod.ECS.Systems;
using OblivionMpCSharpMod.Interpolation;

namespace OblivionMpCSharpMod;

/// <summary>
/// Puts the mod's ECS systems into the world when the container starts, each made by the container (registered on
/// the way, so one system another one takes, like <see cref="LocalPlayerCellTrackingSystem"/>, is the same instance),
/// in one group in the order a tick needs them.
/// </summary>
internal sealed class OblivionMpSynchronizer(
    IDependencyContainer container,
    Store world,
    InterpolationSystemRegistry interpolation,
    ILogger logger) : IHostedService
{
    public void OnScopeStart()
    {
        var group = new SystemGroup("OblivionMp");

        // The dynamic forms first: everything else that names a form needs the game to have it.
        Add<AlchemyFormMaterializationSystem>(group);
        Add<SpellFormMaterializationSystem>(group);
        Add<EnchantedItemFormMaterializationSystem>(group);

        // The forms the local player made, once the materialized ones are in.
        Add<LocalPlayerCharacterAlchemyFormSyncSystem>(group);
        Add<LocalPlayerCharacterSpellFormSyncSystem>(group);
        Add<LocalPlayerCharacterEnchantedItemFormSyncSystem>(group);

        // The cells around the local player, then the actors in them.
        Add<LocalPlayerCellTrackingSystem>(group);
        Add<ActiveCellTrackingSystem>(group);
        Add<CellActorSyncSystem>(group);
        Add<SummonRequestSystem>(group);
        Add<NpcSimulationOwnershipSystem>(group);

        // The interpolated values of remote entities, before the systems that show them.
        foreach (var system in interpolation.Systems)
            group.Add(system);

        // The state of the mapped objects.
        Add<TransformSyncSystem>(group);
        Add<PuppetMirrorSystem>(group);
        Add<AnimationSyncSystem>(group);
        Add<AppearanceSyncSystem>(group);
        Add<CharacterIdentitySyncSystem>(group);
        Add<EquipmentSyncSystem>(group);
        Add<VitalsSyncSystem>(group);
        Add<AiSyncSystem>(group);
        Add<PlayerActivitySyncSystem>(group);
        Add<AttributesSyncSystem>(group);
        Add<ParentCellSyncSystem>(group);
        Add<QuiverSyncSystem>(group);
        Add<DroppedItemExtraDataSyncSystem>(group);
        Add<ContainerItemsSyncSystem>(group);
        Add<FloraSyncSystem>(group);
        Add<VisibilityUpdateSystem>(group);

        // The area's, the world's and the local player's state.
        Add<TimeSyncSystem>(group);
        Add<WeatherSyncSystem>(group);
        Add<WorldStateSyncSystem>(group);
        Add<DifficultySyncSystem>(group);
        Add<SessionScalingSystem>(group);
        Add<JournalSyncSystem>(group);
        Add<DialogueSyncSystem>(group);
        Add<SpokenTopicsSyncSystem>(group);

        // Last: the local main character is bound to its pawn, and what the systems above applied to it is reported.
        Add<BindLocalMainCharacterSystem>(group);

        world.SystemRoot.Add(group);
        logger.LogDebug("{Count} OblivionMP systems are in the world", group.ChildSystems.Count);
    }

    private void Add<TSystem>(SystemGroup group) where TSystem : BaseSystem
    {
        container.RegisterSingleton<TSystem>(replace: false);
        group.Add(container.Resolve<TSystem>());
    }
}
