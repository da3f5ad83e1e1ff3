using JetBrains.Annotations;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.Relay.Common.Oblivion.Rpc.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
///     Scene queries shared by the per-RPC gates: finding level-placed entities by their RefID
///     and the ownership, existence and leveled-list lookups the reference validation needs.
/// </summary>
[UsedImplicitly]
public sealed class WorldRefs
{
    #region Constructors

    public WorldRefs(IEntities entities)
    {
        _entities = entities;
    }

    #endregion

    #region Lookups

    /// <summary>
    ///     Finds the live entity holding <paramref name="refId" /> in its identity.
    /// </summary>
    public bool TryFind(uint refId, out EntityHandle entity)
    {
        using var enumerator = _entities.Query<RefIdMixin>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            var mixin = enumerator.Current;

            if (mixin.RefId == refId)
            {
                entity = EntityHandle.Of(ref mixin);

                return true;
            }
        }

        entity = default;

        return false;
    }

    /// <summary>
    ///     Finds the live <see cref="Container" /> holding <paramref name="refId" />.
    /// </summary>
    public bool TryFindContainer(uint refId, out Container container)
    {
        using var enumerator = _entities.Query<Container>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            var found = enumerator.Current;

            if (found.RefId == refId)
            {
                container = found;

                return true;
            }
        }

        container = default;

        return false;
    }

    /// <summary>
    ///     Finds the live <see cref="Flora" /> holding <paramref name="refId" />.
    /// </summary>
    public bool TryFindFlora(uint refId, out Flora flora)
    {
        using var enumerator = _entities.Query<Flora>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            var found = enumerator.Current;

            if (found.RefId == refId)
            {
                flora = found;

                return true;
            }
        }

        flora = default;

        return false;
    }

    /// <summary>
    ///     Finds the live <see cref="Door" /> holding <paramref name="refId" />.
    /// </summary>
    public bool TryFindDoor(uint refId, out Door door)
    {
        using var enumerator = _entities.Query<Door>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            var found = enumerator.Current;

            if (found.RefId == refId)
            {
                door = found;

                return true;
            }
        }

        door = default;

        return false;
    }

    /// <summary>
    ///     The door a door ref is the other side of: the level-placed partner its doorway is
    ///     authored against. Only doors with a linked ref in their doorway origin carry one.
    /// </summary>
    public bool TryFindLinkedDoor(EntityHandle door, out Door partner)
    {
        if (door.TryAs<DoorwaySeedOrigin>(out var seedOrigin) && seedOrigin.LinkedRefId != 0)
        {
            return TryFindDoor(seedOrigin.LinkedRefId, out partner);
        }

        partner = default;

        return false;
    }

    /// <summary>
    ///     Finds the <see cref="Lock" /> holder for <paramref name="refId" />, be that a door or a
    ///     container.
    /// </summary>
    public bool TryFindLock(uint refId, out EntityHandle holder)
    {
        if (TryFindDoor(refId, out var door))
        {
            holder = EntityHandle.Of(ref door);

            return true;
        }

        if (TryFindContainer(refId, out var container))
        {
            holder = EntityHandle.Of(ref container);

            return true;
        }

        holder = default;

        return false;
    }

    /// <summary>
    ///     Finds the live <see cref="Npc" /> holding <paramref name="refId" />.
    /// </summary>
    public bool TryFindNpc(uint refId, out Npc npc)
    {
        using var enumerator = _entities.Query<Npc>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            var candidate = enumerator.Current;

            if (candidate.RefId == refId)
            {
                npc = candidate;

                return true;
            }
        }

        npc = default;

        return false;
    }

    /// <summary>
    ///     Resolves the entity an actor-directed RPC from <paramref name="player" /> targets: their
    ///     own main character for a valid player, otherwise the entity holding <paramref name="refId" />,
    ///     or <c>false</c> when no such actor is here.
    /// </summary>
    public bool TryFindActor(PlayerId player, uint refId, out EntityHandle entity)
    {
        if (player != PlayerId.Invalid)
        {
            MainCharacter character = default;

            if (_entities.TryLookup(player, ref character))
            {
                entity = EntityHandle.Of(ref character);

                return true;
            }

            entity = default;

            return false;
        }

        if (refId != 0)
        {
            return TryFind(refId, out entity);
        }

        entity = default;

        return false;
    }

    #endregion

    #region Rpc Helpers

    /// <summary>
    ///     Whether <paramref name="entity" />'s scope sits in <paramref name="area" /> — through
    ///     its cell when it has one, otherwise through the area entity it is scoped to.
    /// </summary>
    public bool IsInArea(EntityHandle entity, AreaId area)
    {
        Cell cell = default;

        if (_entities.TryGetScope(ref entity, ref cell))
        {
            return cell.FullCellId.AreaId == area;
        }

        Area found = default;

        return _entities.TryGetScope(ref entity, ref found) && found.AreaId == area;
    }

    /// <summary>
    ///     Whether <paramref name="player" /> masters <paramref name="cellId" />: the cell entity
    ///     exists and names that player as its master client.
    /// </summary>
    public bool IsCellMaster(FullCellId cellId, PlayerId player)
    {
        Cell cell = default;

        return _entities.TryLookup(cellId, ref cell) && cell.MasterClient == player;
    }

    /// <summary>
    ///     Whether a spawner hosted on <paramref name="refId" /> already descends from
    ///     <paramref name="cell" /> on <paramref name="area" />.
    /// </summary>
    internal bool SpawnerExists(AreaId area, DiscoveredCellSpawnersData cell, uint refId)
    {
        using var enumerator = _entities.Query<Spawner>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            var spawner = enumerator.Current;

            if (spawner.RefId == refId &&
                spawner.Area == area &&
                spawner.ParentCellKind == cell.CellKind &&
                spawner.ParentCellX == cell.CellX &&
                spawner.ParentCellY == cell.CellY)
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    ///     Whether <paramref name="id" /> is one of the world's leveled-list templates.
    /// </summary>
    public bool LeveledListExists(FormId id)
    {
        using var enumerator = _entities.Query<LeveledListTemplate>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            if (enumerator.Current.Id == id)
            {
                return true;
            }
        }

        return false;
    }

    #endregion

    #region Fields

    private readonly IEntities _entities;

    #endregion
}
