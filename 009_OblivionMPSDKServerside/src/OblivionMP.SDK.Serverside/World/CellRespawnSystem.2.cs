/*
 * Drives cell respawning from the update loop. Each enabled update first seeds cells that are not
 * yet seeded but have a master client, rolling contents into their empty containers that have a
 * matching template. It then respawns seeded cells whose interval has passed or that were
 * requested: dropped items, harvested flora, respawning containers and spawned spawners are reset.
 * While the session level is nonzero, it spawns dormant spawners and fills containers whose roll
 * is pending. The pending flag on container templates links these steps: respawn empties and flags
 * a container, and the fill step rolls it later, possibly in the same update.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.Archetypes;
using OblivionMp.Sdk.Serverside.Items;
using OblivionMp.Sdk.Serverside.Spawners;

namespace OblivionMp.Sdk.Serverside.World;

/// <summary>
/// Seeds cells once they have a master client and respawns them after the respawn
/// interval or on request. Taken items, harvested flora, respawning containers and
/// spawners are restored; persistent items are left alone.
/// </summary>
[Service]
internal sealed class CellRespawnSystem(
    IEntities entities,
    SessionClock sessionClock,
    SessionScaling sessionScaling,
    SessionRespawn sessionRespawn,
    SpawnerRoll spawnerRoll,
    ContainerRoll containerRoll,
    WorldRefs worldRefs,
    ILogger logger) : IUpdatingService
{
    private IEntities _entities = entities;
    private SessionClock _sessionClock = sessionClock;
    private SessionScaling _sessionScaling = sessionScaling;
    private SessionRespawn _sessionRespawn = sessionRespawn;
    private SpawnerRoll _spawnerRoll = spawnerRoll;
    private ContainerRoll _containerRoll = containerRoll;
    private WorldRefs _worldRefs = worldRefs;
    private ILogger _logger = logger;

    private readonly ServiceSwitch _switch = new();
    public bool Enabled => _switch.On;
    ServiceSwitch IService.Switch => _switch;
    void IService.Switched(bool enabled) { }
    private UpdateTime Time { get; set; }
    void IUpdatingService.Update(in UpdateTime time)
    {
        if (!Enabled) return;
        Time = time;
        Update();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;
        /// <summary>
        /// The module initializer runs when the module loads, and the flag keeps a repeated call
        /// from registering the service twice.
        /// </summary>
        [ModuleInitializer]
        public static void Register()
        {
            if (_registered) return;
            _registered = true;
            ServiceRegistry.Register<CellRespawnSystem>(100, null, null);
        }
    }

    private void Update()
    {
        // Seeding runs before respawning and stamps the current game hour, so a newly seeded
        // cell's interval starts now. It is respawned in this same update only if it was requested
        // or the interval is zero or less.
        FinishNewCells(_sessionClock.NowGameHours());
        RespawnDueCells(_sessionClock.NowGameHours());
        var level = _sessionScaling.CurrentLevel();
        // At level zero no spawners spawn and no pending containers are filled; they wait until a
        // later update reports a nonzero level.
        if (level == 0) return;
        FillSpawners(level);
        FillContainers(level);
    }

    private void FinishNewCells(float nowGameHours)
    {
        // Cells are collected first and changed only after the query finishes; the list is created
        // only when a cell qualifies.
        List<Cell>? fresh = null;
        foreach (var cell in _entities.Query<Cell>())
        {
            if (cell.AsHandle().As<CellSeeding>().IsSeeded) continue;
            // A cell with no master client stays unseeded and is checked again on every update
            // until one is assigned.
            if (cell.MasterClient == PlayerId.Invalid) continue;
            (fresh ??= []).Add(cell.Keep());
        }
        if (fresh is null) return;

        Dictionary<uint, ContainerTemplate>? templates = null;
        // Templates are indexed by RefId, so when two templates share a RefId the later one wins.
        foreach (var template in _entities.Query<ContainerTemplate>())
            (templates ??= [])[template.RefId] = template.Keep();

        foreach (var cell in fresh)
        {
            foreach (var container in _entities.Query<Container>().InScope(cell))
            {
                var items = container.AsHandle().As<ContainerItems>();
                // Only empty containers are rolled, so contents that already exist are kept; the
                // cell's master client is passed to the roll.
                if (items.ItemsCount == 0 && templates is not null && templates.TryGetValue(container.RefId, out var template))
                    _containerRoll.Roll(template, cell.MasterClient, items);
            }

            var seeding = cell.AsHandle().As<CellSeeding>();
            seeding.IsSeeded = true;
            seeding.RespawnedAtGameHours = nowGameHours;
            _logger.LogInformation("Cell {Cell} is seeded", cell.FullCellId);
        }
    }

    private void RespawnDueCells(float nowGameHours)
    {
        var claimed = _sessionRespawn.TakeRequests();
        var due = new List<Cell>();
        foreach (var cell in _entities.Query<Cell>())
        {
            var seeding = cell.AsHandle().As<CellSeeding>();
            if (!seeding.IsSeeded) continue;
            // With an interval of 24 game hours and a last respawn at hour 10, the cell becomes
            // due at hour 34, because 34 - 10 = 24 meets the >= check. A request makes it due at
            // once.
            if (claimed.Contains(cell.FullCellId) || nowGameHours - seeding.RespawnedAtGameHours >= _sessionRespawn.IntervalGameHours)
                due.Add(cell.Keep());
        }

        foreach (var cell in due)
        {
            var items = RespawnItems(cell);
            var flora = RespawnFlora(cell);
            var containers = RespawnContainers(cell);
            var spawners = RespawnSpawners(cell);

            // The timestamp is reset even when nothing needed restoring, so the next respawn is a
            // full interval away.
            cell.AsHandle().As<CellSeeding>().RespawnedAtGameHours = nowGameHours;
            if (items + flora + containers + spawners > 0)
                _logger.LogInformation("Cell {Cell} respawned: {Items} items, {Flora} plants, {Containers} containers, {Spawners} spawners",
                    cell.FullCellId, items, flora, containers, spawners);
        }
    }

    private int RespawnItems(Cell cell)
    {
        var restored = 0;
        foreach (var item in _entities.Query<DroppedItem>().InScope(cell))
        {
            // Items with a seeded count of zero have no amount to restore, and persistent items
            // are never touched.
            if (item.SeededCount == 0 || item.IsPersistent) continue;
            // An enabled item with its full seeded stack is unchanged. If 5 were seeded and 2
            // remain, the stack goes back to 5 and the item is enabled again.
            if (!item.IsDisabled && item.StackSize == item.SeededCount) continue;
            item.StackSize = item.SeededCount;
            item.IsDisabled = false;
            restored++;
        }
        return restored;
    }

    private int RespawnFlora(Cell cell)
    {
        var restored = 0;
        foreach (var plant in _entities.Query<Flora>().InScope(cell))
        {
            if (!plant.IsHarvested) continue;
            plant.IsHarvested = false;
            plant.HarvestedBy = default;
            restored++;
        }
        return restored;
    }

    /// <summary>
    /// Empties the cell's respawning containers and marks them for a fresh roll.
    /// </summary>
    private int RespawnContainers(Cell cell)
    {
        int emptied = 0;
        // Every template is checked; only respawning ones whose container is found in the world
        // and scoped to this cell are emptied.
        foreach (var template in _entities.Query<ContainerTemplate>())
        {
            if (!template.Respawns) continue;
            if (!_worldRefs.TryFindContainer(template.RefId, out var existing)) continue;
            if (!IsInCell(existing.AsHandle(), cell)) continue;

            var items = existing.AsHandle().As<ContainerItems>();
            // Items are removed from the end until the count reaches zero.
            while (items.ItemsCount > 0)
                items.RemoveAtItems(items.ItemsCount - 1);
            // The flag hands the container to FillContainers, which rolls new contents once the
            // level is nonzero.
            template.IsRollPending = true;
            emptied++;
        }
        return emptied;
    }

    /// <summary>
    /// Resets the spawners in the cell that have spawned, so they roll a new group.
    /// </summary>
    private int RespawnSpawners(Cell cell)
    {
        List<Spawner>? refreshed = null;
        foreach (var spawner in _entities.Query<Spawner>())
        {
            // Only spawners that have already spawned are reset. Dormant ones are left for
            // FillSpawners.
            if (spawner.State != SpawnState.Spawned) continue;
            if (CellOf(spawner.Keep()) != cell.FullCellId) continue;
            (refreshed ??= []).Add(spawner.Keep());
        }
        // Reset is called only after the query has finished iterating.
        if (refreshed is not null)
            foreach (var spawner in refreshed)
                _spawnerRoll.Reset(spawner);
        return refreshed?.Count ?? 0;
    }

    private void FillSpawners(ushort sessionLevel)
    {
        List<Spawner>? dormant = null;
        foreach (var spawner in _entities.Query<Spawner>())
        {
            // Spawners in the None state are the ones waiting for a group.
            if (spawner.State == SpawnState.None)
                (dormant ??= []).Add(spawner.Keep());
        }
        if (dormant is null) return;

        // One Cell value is reused as the output of every lookup.
        Cell cell = default;
        foreach (var spawner in dormant)
        {
            // Spawners whose cell is not found, or whose cell has no master client, stay dormant
            // and are tried again on the next update.
            if (!((IEntitiesBase)_entities).TryLookup<Cell, FullCellId>(CellOf(spawner), ref cell)) continue;
            if (cell.MasterClient == PlayerId.Invalid) continue;
            _spawnerRoll.Spawn(spawner, cell, cell.MasterClient, sessionLevel);
        }
    }

    /// <summary>
    /// Fills the containers whose roll is pending, once they can be found in the world.
    /// </summary>
    private void FillContainers(ushort sessionLevel)
    {
        foreach (var template in _entities.Query<ContainerTemplate>())
        {
            if (!template.IsRollPending) continue;
            // Templates whose container is not found stay pending and are retried on each update.
            if (!_worldRefs.TryFindContainer(template.RefId, out var existing)) continue;

            _containerRoll.Roll(template.Keep(), sessionLevel, existing.AsHandle().As<ContainerItems>());
            // The flag is cleared only after a roll, so each pending container is filled once per
            // respawn.
            template.IsRollPending = false;
        }
    }

    private bool IsInCell(EntityHandle entity, Cell cell)
    {
        Cell scope = default;
        // The result is false when the entity has no Cell scope, and also when it is scoped to a
        // different cell.
        return ((IEntitiesBase)_entities).TryGetScope<Cell>(ref entity, ref scope) && scope.FullCellId == cell.FullCellId;
    }

    /// <summary>
    /// Works out the cell a spawner belongs to from its parent cell and area.
    /// </summary>
    private static FullCellId CellOf(Spawner spawner)
    {
        var position = spawner.As<ParentCell>();
        return SpawnerCell.ToFullCellId(position, spawner.Area);
    }
}
