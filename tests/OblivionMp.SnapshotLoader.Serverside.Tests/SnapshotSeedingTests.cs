/*
 * Loads the content from the test output's content folder into a WorldSnapshot. It runs the world
 * seeder and the cell seeder over a fresh ServerWorld, then counts and reads the entities they
 * create. xUnit builds a new instance for each test, so each test gets its own world, disposed
 * afterwards. The door schedule tests also use Shipped and CreateCell. The last test writes its
 * own seed folder to check how an incomplete archive, and then no archive, are handled.
 */
using System.IO.Compression;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Microsoft.Extensions.Logging.Abstractions;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;

namespace OblivionMp.SnapshotLoader.Serverside.Tests;

/// <summary>The world and cell seeders over the content shipped with the mod.</summary>
public class SnapshotSeedingTests : IDisposable
{
    private const uint OutsideDoor = 0x11001, InsideDoor = 0x12001, Chest = 0x11002;

    private readonly ServerWorld _world = new();
    private readonly WorldSnapshot _snapshot = Shipped();

    public void Dispose() => _world.Dispose();

    internal static WorldSnapshot Shipped() =>
        new(NullLogger.Instance, new SeedSettings(Path.Combine(AppContext.BaseDirectory, "content")));

    /// <summary>
    /// Reuses the area entity if one with this id exists, so several cells of one area share it;
    /// the cell is created under that area and keyed by area and cell id together.
    /// </summary>
    internal static Cell CreateCell(IEntities entities, int area, CellId cellId)
    {
        if (!entities.TryLookup(new AreaId(area), out Area scope))
        {
            scope = entities.Create<Area>();
            scope.AreaId = new AreaId(area);
        }

        Cell cell = entities.Create<Cell>(scope);
        cell.FullCellId = new FullCellId(new AreaId(area), cellId);
        return cell;
    }

    private int Count<T>() where T : struct, IArchetypeQueryable
    {
        int count = 0;
        foreach (T _ in _world.Entities.Query<T>())
            count++;
        return count;
    }

    /// <summary>The reference ids of the entities a query of the archetype finds, in creation order.</summary>
    private List<uint> RefIds<T>() where T : struct, IArchetypeQueryable, IEntityShape
    {
        var found = new List<uint>();
        foreach (T placed in _world.Entities.Query<T>())
            found.Add(EntityHandle.Of(in placed).As<RefIdMixin>().RefId);
        return found;
    }

    [Fact]
    public void The_world_seeder_creates_the_item_values_the_npc_templates_and_the_lists_they_roll()
    {
        new SnapshotWorldSeeder(_snapshot, _world.Entities, NullLogger.Instance).Seed(_world.Entities.Create<World>());

        Assert.Equal(["Oblivion.esm"], _snapshot.LoadOrder);
        foreach (ItemValues values in _world.Entities.Query<ItemValues>())
            Assert.Equal(4, values.ValuesCount);
        foreach (NpcTemplate npc in _world.Entities.Query<NpcTemplate>())
            Assert.Equal((5, 2), (npc.Level, npc.ItemsCount));
        foreach (LeveledListTemplate list in _world.Entities.Query<LeveledListTemplate>())
            Assert.Equal((0x23001u, 2), ((uint)list.Id, list.EntriesCount));
        // The loops above pass when a query finds nothing, so these counts pin exactly one of
        // each.
        Assert.Equal((1, 1, 1), (Count<ItemValues>(), Count<NpcTemplate>(), Count<LeveledListTemplate>()));
    }

    [Fact]
    public void The_cell_seeder_places_each_cells_references_and_a_linked_door_takes_the_locked_doors_lock()
    {
        var seeder = new SnapshotCellSeeder(_snapshot, _world.Entities, NullLogger.Instance);
        // Seeding exterior (0,0) of area 1 places one reference of each kind shown; furniture is
        // only checked to include its reference. It also adds a respawning container template for
        // the chest, holding 2 items, and one leveled list template.
        seeder.Seed(CreateCell(_world.Entities, 1, OblivionCellIds.Exterior(0, 0)));

        Assert.Equal([OutsideDoor], RefIds<Door>());
        Assert.Equal([Chest], RefIds<Container>());
        Assert.Equal([0x11003u], RefIds<Flora>());
        Assert.Contains(0x11004u, RefIds<Furniture>());
        Assert.Equal([0x11005u], RefIds<WorldActivator>());
        Assert.Equal([0x11006u], RefIds<DroppedItem>());
        foreach (ContainerTemplate template in _world.Entities.Query<ContainerTemplate>())
            Assert.Equal((Chest, true, 2), (template.RefId, template.Respawns, template.ItemsCount));
        Assert.Equal((1, 1), (Count<ContainerTemplate>(), Count<LeveledListTemplate>()));

        // Two more cells in area 2 share one area entity; the interior cell adds the inside door
        // and a second dropped item, while cell 7 adds no doors or dropped items.
        seeder.Seed(CreateCell(_world.Entities, 2, OblivionCellIds.Interior));
        seeder.Seed(CreateCell(_world.Entities, 2, new CellId(7)));

        Assert.Equal([OutsideDoor, InsideDoor], RefIds<Door>());
        Assert.Equal([0x11006u, 0x12002u], RefIds<DroppedItem>());
        // Both doors end up locked at level 40, and each names the other as its linked door.
        foreach (Door door in _world.Entities.Query<Door>())
        {
            LockState state = door.As<LockState>();
            Assert.Equal((true, 40), (state.IsLocked, state.Level));
            Assert.Equal(door.RefId == OutsideDoor ? InsideDoor : OutsideDoor, door.As<DoorwaySeedOrigin>().LinkedRefId);
        }
    }

    [Fact]
    public void A_seed_missing_one_of_its_files_is_refused_and_without_an_index_nothing_is_seeded()
    {
        string folder = Directory.CreateTempSubdirectory().FullName;
        try
        {
            using (var zip = ZipFile.Open(Path.Combine(folder, "seed.zip"), ZipArchiveMode.Create))
            {
                using (var index = new StreamWriter(zip.CreateEntry("world/index.json").Open()))
                    index.Write("""{"SchemaVersion":9,"LoadOrder":[],"Areas":[]}""");
                using (var lists = new StreamWriter(zip.CreateEntry("world/leveled-items.json").Open()))
                    lists.Write("""{"Lists":[]}""");
            }

            // With only index.json and leveled-items.json in seed.zip, loading throws
            // InvalidDataException, and the message names world/item-values.json.
            var missing = Assert.Throws<InvalidDataException>(() => new WorldSnapshot(NullLogger.Instance, new SeedSettings(folder)));
            Assert.Contains("world/item-values.json", missing.Message);

            File.Delete(Path.Combine(folder, "seed.zip"));
            // With no seed.zip at all the snapshot still constructs, but it loads no cell.
            var none = new WorldSnapshot(NullLogger.Instance, new SeedSettings(folder));
            Assert.False(none.TryLoadCell(new FullCellId(new AreaId(2), OblivionCellIds.Interior), out _));
        }
        finally
        {
            // Removes the temporary folder recursively even when an assertion fails.
            Directory.Delete(folder, true);
        }
    }
}
