/*
 * Fills the mod's service container with one shared instance of each session, item, world and
 * spawner service. Most types are registered by type alone, while two are built on the spot with
 * the entity service taken from that same container, so the entity service has to be resolvable
 * whenever this method runs.
 */
using System;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Serverside.Items;
using OblivionMP.SDK.Serverside.Spawners;
using OblivionMP.SDK.Serverside.World;

namespace OblivionMP.SDK.Serverside;

sealed partial class Mod
{
    private void RegisterServices()
    {
        _services.RegisterSingleton<SessionDifficulty>();
        _services.RegisterSingleton<SessionScaling>();
        _services.RegisterSingleton<ScriptPolicies>();

        _services.RegisterSingleton<SessionRespawn>();
        // Built eagerly here because its constructor takes the entity service, resolved from the
        // container at this moment.
        _services.RegisterSingleton(new ServerRefIds(_services.Resolve<IEntities>()));
        _services.RegisterSingleton<SessionClock>();

        // Leveled-list rolls draw from Random.Shared and are capped by the engine's maximum level
        // difference.
        _services.RegisterSingleton(new LeveledListRoll(_services.Resolve<IEntities>(), Random.Shared, LeveledListRoll.EngineLevelDifferenceMax));
        _services.RegisterSingleton<Inventories>();
        _services.RegisterSingleton<BarterPrices>();
        _services.RegisterSingleton<WorldRefs>();
        _services.RegisterSingleton<WorldItems>();
        _services.RegisterSingleton<ItemHolders>();
        _services.RegisterSingleton<Merchants>();
        _services.RegisterSingleton<ItemTransfers>();
        _services.RegisterSingleton<Summons>();
        _services.RegisterSingleton<CellHandoffs>();
        _services.RegisterSingleton<HorseRides>();
        _services.RegisterSingleton<ContainerRoll>();
        _services.RegisterSingleton<NpcInventoryRoll>();
        _services.RegisterSingleton<SpawnerRoll>();
    }
}
