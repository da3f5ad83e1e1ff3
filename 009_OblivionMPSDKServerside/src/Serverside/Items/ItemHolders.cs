/*
 * Resolves an item holder to an entity handle according to its kind: a player by entity lookup, an
 * actor by world reference, a container, or a dropped world item. The None kind or a failed lookup
 * yields false with a default handle, and an unknown kind throws. IsCorpse needs vitals with
 * positive base health and current health at or below zero.
 */
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.World;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.Items;

internal sealed class ItemHolders(IEntities entities, WorldRefs refs, WorldItems worldItems)
{
    public bool TryFind(in ItemHolder holder, out EntityHandle entity)
    {
        switch (holder.Kind)
        {
            case ItemHolderKind.None:
                break;

            case ItemHolderKind.Player:
                if (!entities.TryLookup(holder.Player, out MainCharacter player)) break;
                entity = EntityHandle.Of(ref player);
                return true;

            case ItemHolderKind.Actor:
                // An actor reference counts only if the entity also has equipment; otherwise the
                // handle found is reset to default below.
                if (!refs.TryFind(holder.RefId, out entity) || !entity.TryAs<Equipment>(out _)) break;
                return true;

            case ItemHolderKind.Container:
                if (!refs.TryFindContainer(holder.RefId, out Container container)) break;
                entity = EntityHandle.Of(ref container);
                return true;

            case ItemHolderKind.World:
                if (!worldItems.TryFind(holder.RefId, out DroppedItem droppedItem)) break;
                entity = EntityHandle.Of(ref droppedItem);
                return true;

            default:
                throw new ArgumentOutOfRangeException(nameof(holder), holder.Kind, "Unknown item holder kind");
        }

        entity = default;
        return false;
    }

    public bool IsCorpse(EntityHandle actor) => actor.TryAs<Vitals>(out Vitals vitals) && vitals.HpBase > 0 && vitals.Hp <= 0;
}
