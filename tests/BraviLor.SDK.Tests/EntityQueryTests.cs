/*
 * Tests server-side entity queries, index lookups and archetype mixins, each test on a fresh
 * ServerWorld. Cells are created inside areas, so scope queries and upward scope lookup have a
 * parent to find. The FullCellId lookup index is checked against field changes and deletion. A
 * mixin registered on Player is checked to appear on new players, while the mixin itself cannot be
 * created on its own.
 */
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace BraviLor.SDK.Tests;

public class EntityQueryTests : IDisposable
{
    private readonly ServerWorld _world = new();

    public void Dispose() => _world.Dispose();

    /// <summary>
    /// Creates the cell scoped to the area, then sets FullCellId from that area's id. The lookup
    /// index and the scope then agree.
    /// </summary>
    private Cell CellIn(Area area, uint number)
    {
        Cell cell = _world.Entities.Create<Cell>(area);
        cell.FullCellId = new FullCellId(area.AreaId, new CellId(number));
        return cell;
    }

    [Fact]
    public void A_query_in_scope_finds_only_the_entities_living_in_that_scope()
    {
        Area tamriel = _world.Entities.Create<Area>();
        tamriel.AreaId = new AreaId(1);
        Area oblivion = _world.Entities.Create<Area>();
        oblivion.AreaId = new AreaId(2);
        CellIn(tamriel, 10);
        CellIn(tamriel, 11);
        CellIn(oblivion, 12);

        var found = new List<uint>();
        // InScope(tamriel) yields cells 10 and 11 in creation order; cell 12 lives in oblivion and
        // is left out, while the unscoped query below counts all 3.
        foreach (Cell cell in _world.Entities.Query<Cell>().InScope(tamriel))
            found.Add(cell.FullCellId.CellId.Value);

        Assert.Equal([10u, 11u], found);
        Assert.Equal(3, Count(_world.Entities.Query<Cell>()));
    }

    [Fact]
    public void Lookups_follow_index_changes_and_deletions_and_scopes_are_found_upwards()
    {
        Area area = _world.Entities.Create<Area>();
        area.AreaId = new AreaId(1);
        Cell cell = CellIn(area, 10);

        // TryGetScope walks up from the cell to its Area, here the one with id 1.
        Assert.True(_world.Entities.TryGetScope(cell, out Area scope) && scope.AreaId == new AreaId(1));
        Assert.True(_world.Entities.TryLookup(new FullCellId(new AreaId(1), new CellId(10)), out Cell _));

        // Reassigning FullCellId moves the lookup key: (1,10) stops resolving and (1,20) resolves.
        cell.FullCellId = new FullCellId(new AreaId(1), new CellId(20));
        Assert.False(_world.Entities.TryLookup(new FullCellId(new AreaId(1), new CellId(10)), out Cell _));
        Assert.True(_world.Entities.TryLookup(new FullCellId(new AreaId(1), new CellId(20)), out Cell moved));

        // Delete takes the handle by ref. Afterwards the earlier copy `cell` also reports IsValid
        // false, and the key (1,20) is gone.
        Assert.True(_world.Entities.Delete(ref moved));
        Assert.False(_world.Entities.TryLookup(new FullCellId(new AreaId(1), new CellId(20)), out Cell _));
        Assert.False(cell.IsValid);
    }

    [Fact]
    public void An_entity_created_as_an_archetype_carries_the_mixins_extending_it()
    {
        // Extend is called on the registry type rather than on this test's world. It adds Marked
        // with MarkComponent to the Player archetype.
        ArchetypeRegistry.Extend(typeof(Player), typeof(Marked), ComponentSet.Of<MarkComponent>());

        Assert.True(_world.Entities.Create<Player>().Is<Marked>());
        // A mixin cannot be created as an entity of its own.
        Assert.Throws<InvalidOperationException>(() => _world.Entities.Create<Marked>());
    }

    private struct MarkComponent : IComponent;

    private readonly struct Marked : IArchetype, IArchetypeMixin
    {
        public EntityHandle Handle { get; init; }

        public ComponentSet Components => ComponentSet.Of<MarkComponent>();
    }

    /// <summary>
    /// Counts by walking the query, since only enumeration is used on it here.
    /// </summary>
    private static int Count(EntityQuery<Cell> query)
    {
        int count = 0;
        foreach (Cell _ in query)
            count++;
        return count;
    }
}
