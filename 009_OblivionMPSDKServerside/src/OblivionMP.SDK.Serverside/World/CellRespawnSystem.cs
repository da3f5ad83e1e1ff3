/*
 * Drives world respawn from the update loop. Once a cell has a master client it is seeded: its
 * empty containers are rolled and a CellSeeding stamp records that it is seeded and the game hour
 * it was stamped. Each update takes API refill requests and respawns at most one queued cell.
 * About once a second of accumulated time, it seeds new cells, rebuilds the queue of cells whose
 * interval has passed, and, when the session level is non-zero, fills unspawned spawners and
 * containers whose template has a roll pending. The stamp and the template's IsRollPending flag
 * are the state shared between these passes.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using Container = OblivionMP.SDK.Common.Archetypes.Container;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Items;
using OblivionMP.SDK.Serverside.Spawners;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>Owns respawn entirely.</summary>
/// <remarks>
/// <para>
/// Seeding runs once a cell has a master client, and leaves the seeded flag
/// plus the respawn stamp behind. A seeded cell is respawned once the interval
/// in game hours has passed since that stamp, and each pass writes only what
/// is out.
/// </para>
/// </remarks>
[Service]
internal sealed class CellRespawnSystem : IUpdatingService
{
    private readonly IEntities _entities;
    private readonly SessionClock _sessionClock;
    private readonly SessionScaling _sessionScaling;
    private readonly SessionRespawn _sessionRespawn;
    private readonly SpawnerRoll _spawnerRoll;
    private readonly ContainerRoll _containerRoll;
    private readonly ILogger _logger;
    /// <summary>
    /// The scan runs once the summed DeltaTime reaches this value.
    /// </summary>
    private const float ScanIntervalSeconds = 1f;

    /// <summary>The cells found due by the last scan, one respawned per update.</summary>
    private readonly Queue<Cell> _due = new();
    /// <summary>
    /// Starting at the interval makes the first enabled update scan at once, given a non-negative
    /// delta.
    /// </summary>
    private float _sinceScan = ScanIntervalSeconds;
    private readonly ServiceSwitch _switch = new();

    public CellRespawnSystem(
        IEntities entities,
        SessionClock sessionClock,
        SessionScaling sessionScaling,
        SessionRespawn sessionRespawn,
        SpawnerRoll spawnerRoll,
        ContainerRoll containerRoll,
        ILogger logger)
    {
        _entities = entities;
        _sessionClock = sessionClock;
        _sessionScaling = sessionScaling;
        _sessionRespawn = sessionRespawn;
        _spawnerRoll = spawnerRoll;
        _containerRoll = containerRoll;
        _logger = logger;
    }

    public bool Enabled => _switch.On;

    ServiceSwitch IService.Switch => _switch;

    void IService.Switched(bool enabled)
    {
    }

    private UpdateTime Time { get; set; }

    void IUpdatingService.Update(in UpdateTime time)
    {
        if (!Enabled)
            return;

        // Stored so the private Update can read DeltaTime without passing it down.
        Time = time;
        Update();
    }

    private void Update()
    {
        // Requests are served before the queue, and only one queued cell is respawned per update,
        // which spreads a large scan's work over several updates.
        RespawnRequestedCells();

        if (_due.TryDequeue(out Cell cell))
            Respawn(cell);

        _sinceScan += Time.DeltaTime;
        if (_sinceScan < ScanIntervalSeconds)
            return;
        // Reset to zero rather than reduced by the interval, so leftover time is dropped: deltas
        // of 0.4 give 0.4, 0.8, 1.2, then a scan and 0 again.
        _sinceScan = 0f;

        FinishNewCells();
        QueueDueCells();

        // A zero level skips only the fills; seeding and queueing above have already run.
        ushort level = _sessionScaling.CurrentLevel();
        if (level == 0)
            return;

        FillSpawners(level);
        FillContainers(level);
    }

    /// <summary>The cells an API caller asked to refill.</summary>
    /// <remarks>
    /// A request for one that was never seeded is dropped here, so it cannot
    /// stamp the cell and then respawn it the moment it finishes seeding.
    /// </remarks>
    private void RespawnRequestedCells()
    {
        // One buffer is reused by each TryLookup, which fills it by reference.
        Cell cell = default;
        foreach (var id in _sessionRespawn.TakeRequests())
            if (_entities.TryLookup(id, ref cell) && cell.As<CellSeeding>().IsSeeded)
                Respawn(cell);
    }

    private void FinishNewCells()
    {
        // Stays null when no unseeded cell has a master client, so the template query below is
        // skipped.
        List<Cell>? fresh = null;
        using (var cells = _entities.Query<Cell>().GetEnumerator())
        {
            while (cells.MoveNext())
            {
                Cell cell = cells.Current;
                if (cell.As<CellSeeding>().IsSeeded || cell.MasterClient == PlayerId.Invalid)
                    continue;
                fresh ??= [];
                fresh.Add(cell.Keep());
            }
        }

        if (fresh is null)
            return;

        // Keyed by RefId; a later template with the same RefId replaces an earlier one.
        var templates = new Dictionary<uint, ContainerTemplate>();
        using (var gathered = _entities.Query<ContainerTemplate>().GetEnumerator())
            while (gathered.MoveNext())
            {
                ContainerTemplate template = gathered.Current;
                templates[template.RefId] = template.Keep();
            }

        foreach (Cell cell in fresh)
        {
            using (var containers = _entities.Query<Container>().InScope(cell).GetEnumerator())
                while (containers.MoveNext())
                {
                    Container container = containers.Current;
                    ContainerItems items = container.As<ContainerItems>();
                    // Only empty containers are rolled, and this roll is given the cell's master
                    // client, where FillContainers passes the session level.
                    if (items.ItemsCount == 0
                        && templates.TryGetValue(container.RefId, out ContainerTemplate template))
                        _containerRoll.Roll(template, cell.MasterClient, items);
                }

            CellSeeding stamp = cell.As<CellSeeding>();
            stamp.IsSeeded = true;
            // This stamp starts the first interval; QueueDueCells compares it against the area's
            // current game hour.
            stamp.RespawnedAtGameHours = _sessionClock.NowGameHours(cell.FullCellId.AreaId);
            _logger.LogInformation("Cell {Cell} is seeded", cell.FullCellId);
        }
    }

    private void QueueDueCells()
    {
        // Cells left from the previous scan are dropped and re-checked, so a cell still due is
        // queued again.
        _due.Clear();

        using var cells = _entities.Query<Cell>().GetEnumerator();
        while (cells.MoveNext())
        {
            Cell cell = cells.Current;
            CellSeeding stamp = cell.As<CellSeeding>();
            if (!stamp.IsSeeded)
                continue;

            float now = _sessionClock.NowGameHours(cell.FullCellId.AreaId);
            // With an interval of 72 hours, a stamp at 10 and a current time of 82 give 72, which
            // is due.
            if (now - stamp.RespawnedAtGameHours >= _sessionRespawn.IntervalGameHours)
                _due.Enqueue(cell.Keep());
        }
    }

    /// <summary>
    /// All five restorers run, then the stamp is renewed whatever they counted, so a cell with
    /// nothing out still waits a full interval before its next pass.
    /// </summary>
    private void Respawn(Cell cell)
    {
        int items = RespawnItems(cell);
        int flora = RespawnFlora(cell);
        int containers = RespawnContainers(cell);
        int spawners = RespawnSpawners(cell);
        int doors = RespawnDoors(cell);

        CellSeeding stamp = cell.As<CellSeeding>();
        stamp.RespawnedAtGameHours = _sessionClock.NowGameHours(cell.FullCellId.AreaId);

        // Logs only when at least one restorer changed something.
        if (items + flora + containers + spawners + doors > 0)
            _logger.LogInformation(
                "Cell {Cell} respawned: {Items} items, {Flora} plants, {Containers} containers, {Spawners} spawners, {Doors} doors",
                cell.FullCellId,
                items,
                flora,
                containers,
                spawners,
                doors);
    }

    /// <remarks>Seeded items only; persistent ones do not respawn.</remarks>
    private int RespawnItems(Cell cell)
    {
        int restored = 0;
        foreach (DroppedItem placed in _entities.Query<DroppedItem>().InScope(cell))
        {
            // An item with a SeededCount of zero is skipped, as is a persistent one.
            if (placed.SeededCount == 0 || placed.IsPersistent)
                continue;

            // also restores a stack that was split without running out
            if (!placed.IsDisabled && placed.StackSize == placed.SeededCount)
                continue;

            // A stack seeded with 5 and now at 2 is set back to 5; a disabled stack is enabled
            // again even when its size already matches.
            placed.StackSize = placed.SeededCount;
            placed.IsDisabled = false;
            restored++;
        }

        return restored;
    }

    /// <remarks>Only the harvest comes back.</remarks>
    private int RespawnFlora(Cell cell)
    {
        int restored = 0;
        foreach (Flora flora in _entities.Query<Flora>().InScope(cell))
        {
            if (!flora.IsHarvested)
                continue;

            flora.IsHarvested = false;
            // The harvester is cleared along with the flag.
            flora.HarvestedBy = default;
            restored++;
        }

        return restored;
    }

    /// <remarks>
    /// Only containers whose template respawns are emptied; the roll itself
    /// runs in the next fill.
    /// </remarks>
    private int RespawnContainers(Cell cell)
    {
        // Keyed by RefId, so two containers in the cell sharing a RefId keep only the last one
        // seen.
        var placed = new Dictionary<uint, Container>();
        foreach (Container container in _entities.Query<Container>().InScope(cell))
            placed[container.RefId] = container.Keep();

        if (placed.Count == 0)
            return 0;

        int emptied = 0;
        using var templates = _entities.Query<ContainerTemplate>().GetEnumerator();
        while (templates.MoveNext())
        {
            ContainerTemplate template = templates.Current;
            if (!template.Respawns || !placed.TryGetValue(template.RefId, out Container container))
                continue;

            ContainerItems items = container.As<ContainerItems>();
            // Removes from the end until the count reaches zero.
            while (items.ItemsCount > 0)
                items.RemoveAtItems(items.ItemsCount - 1);

            // The refill is left to FillContainers, which rolls every container with this RefId in
            // any cell and only once the session level is non-zero.
            template.IsRollPending = true;
            emptied++;
        }

        return emptied;
    }

    /// <remarks>Resets the cell's spawned spawners.</remarks>
    private int RespawnSpawners(Cell cell)
    {
        // Spawners are queried across the whole world and matched to this cell through CellOf, not
        // through a scoped query.
        var rearmed = new List<Spawner>();
        using (var gathered = _entities.Query<Spawner>().GetEnumerator())
            while (gathered.MoveNext())
            {
                Spawner spawner = gathered.Current;
                if (spawner.State == BraviLor.Relay.Common.Oblivion.ECS.Values.SpawnState.Spawned
                    && CellOf(spawner.Keep()) == cell.FullCellId)
                    rearmed.Add(spawner.Keep());
            }

        if (rearmed.Count > 0)
            _spawnerRoll.Reset(rearmed);

        return rearmed.Count;
    }

    /// <remarks>Puts every door in the cell back to its default open state.</remarks>
    private int RespawnDoors(Cell cell)
    {
        int moved = 0;
        using var doors = _entities.Query<Door>().InScope(cell).GetEnumerator();
        while (doors.MoveNext())
        {
            Door door = doors.Current;
            // Doors already in their default state are not counted.
            if (door.IsOpen == door.IsOpenByDefault)
                continue;

            door.IsOpen = door.IsOpenByDefault;
            moved++;
        }

        return moved;
    }

    /// <summary>
    /// Unspawned spawners are collected first, so Spawn runs only after the query's enumerator is
    /// disposed.
    /// </summary>
    private void FillSpawners(ushort sessionLevel)
    {
        var dormant = new List<Spawner>();
        using (var spawners = _entities.Query<Spawner>().GetEnumerator())
            while (spawners.MoveNext())
            {
                Spawner spawner = spawners.Current;
                if (spawner.State == BraviLor.Relay.Common.Oblivion.ECS.Values.SpawnState.Unspawned)
                    dormant.Add(spawner.Keep());
            }

        Cell cell = default;
        foreach (Spawner spawner in dormant)
        {
            // Spawners whose cell cannot be found, or whose cell has no master client, stay
            // unspawned until a later scan.
            if (!_entities.TryLookup(CellOf(spawner), ref cell) || cell.MasterClient == PlayerId.Invalid)
                continue;

            _spawnerRoll.Spawn(spawner, cell, cell.MasterClient, sessionLevel);
        }
    }

    private void FillContainers(ushort sessionLevel)
    {
        // Only templates flagged by RespawnContainers are kept, keyed by RefId.
        var pending = new Dictionary<uint, ContainerTemplate>();
        using (var templates = _entities.Query<ContainerTemplate>().GetEnumerator())
            while (templates.MoveNext())
            {
                ContainerTemplate template = templates.Current;
                if (template.IsRollPending)
                    pending[template.RefId] = template.Keep();
            }

        if (pending.Count == 0)
            return;

        using var containers = _entities.Query<Container>().GetEnumerator();
        while (containers.MoveNext())
        {
            Container container = containers.Current;
            if (!pending.TryGetValue(container.RefId, out ContainerTemplate template))
                continue;

            _containerRoll.Roll(template, sessionLevel, container.As<ContainerItems>());
            // The template stays in the map after its flag is cleared, so each container sharing
            // its RefId is rolled in this pass.
            template.IsRollPending = false;
        }
    }

    /// <summary>
    /// Builds the spawner's cell id from its ParentCell mixin and its Area, the form compared with
    /// Cell.FullCellId.
    /// </summary>
    private static FullCellId CellOf(Spawner spawner)
    {
        ParentCell cell = spawner.As<ParentCell>();
        return SpawnerCell.ToFullCellId(cell, spawner.Area);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            // The flag makes a repeated call a no-op, so the service is registered once.
            if (_registered)
                return;

            _registered = true;
            ServiceRegistry.Register<CellRespawnSystem>(100, null, null);
        }
    }
}
