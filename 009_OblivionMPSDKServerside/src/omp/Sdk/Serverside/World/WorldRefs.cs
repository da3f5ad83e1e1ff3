using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.Archetypes;

namespace OblivionMp.Sdk.Serverside.World;

/// <summary>
/// Looks up world references, actors, spawners and leveled lists among the server's live entities.
/// </summary>
public sealed class WorldRefs
{
    private readonly IEntities _entities;
    public WorldRefs(IEntities entities) { _entities = entities; }

    /// <summary>The live entity holding this reference, of any archetype.</summary>
    public bool TryFind(uint refId, out EntityHandle entity)
    {
        foreach (RefIdMixin m in _entities.Query<RefIdMixin>())
        {
            if (m.RefId != refId) continue;
            RefIdMixin found = m;
            entity = EntityHandle.Of(ref found);
            return true;
        }
        entity = default;
        return false;
    }

    public bool TryFindContainer(uint refId, out Container container)
    {
        foreach (Container c in _entities.Query<Container>())
            if (c.RefId == refId) { container = c; return true; }
        container = default;
        return false;
    }

    public bool TryFindFlora(uint refId, out Flora flora)
    {
        foreach (Flora f in _entities.Query<Flora>())
            if (f.RefId == refId) { flora = f; return true; }
        flora = default;
        return false;
    }

    public bool TryFindNpc(uint refId, out Npc npc)
    {
        foreach (Npc n in _entities.Query<Npc>())
            if (n.RefId == refId) { npc = n; return true; }
        npc = default;
        return false;
    }

    /// <summary>
    /// The main character of <paramref name="player"/> when a player is given, otherwise the entity
    /// holding <paramref name="refId"/>; false when neither is found or the reference is zero.
    /// </summary>
    public bool TryFindActor(PlayerId player, uint refId, out EntityHandle entity)
    {
        MainCharacter main = default;
        if (player != PlayerId.Invalid)
        {
            if (_entities.TryLookup<MainCharacter, PlayerId>(player, ref main))
            {
                entity = EntityHandle.Of(ref main);
                return true;
            }
            entity = default;
            return false;
        }
        if (refId != 0)
            return TryFind(refId, out entity);
        entity = default;
        return false;
    }

    /// <summary>True if this entity's cell, or else its area, lies in the supplied area.</summary>
    public bool IsInArea(EntityHandle entity, AreaId area)
    {
        Cell cell = default;
        Area a = default;
        if (_entities.TryGetScope<Cell>(ref entity, ref cell))
            return cell.FullCellId.AreaId == area;
        return _entities.TryGetScope<Area>(ref entity, ref a) && a.AreaId == area;
    }

    /// <summary>True if <paramref name="player"/> is the current master client of that cell.</summary>
    public bool IsCellMaster(FullCellId cellId, PlayerId player)
    {
        Cell cell = default;
        return _entities.TryLookup<Cell, FullCellId>(cellId, ref cell) && cell.MasterClient == player;
    }

    internal bool SpawnerExists(AreaId area, DiscoveredCellSpawnersData cell, uint refId)
    {
        foreach (Spawner s in _entities.Query<Spawner>())
            if (s.RefId == refId && s.Area == area && s.ParentCellKind == cell.CellKind
                && s.ParentCellX == cell.CellX && s.ParentCellY == cell.CellY)
                return true;
        return false;
    }

    public bool LeveledListExists(FormId id)
    {
        foreach (LeveledListTemplate template in _entities.Query<LeveledListTemplate>())
            if (template.Id == id)
                return true;
        return false;
    }
}
