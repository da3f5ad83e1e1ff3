using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Sdk.Serverside.Items;

// Finds the entity behind an item holder: a player, a ref with equipment, a container, or a
// dropped item.
internal sealed class ItemHolders
{
    private readonly IEntities _entities;
    private readonly WorldRefs _refs;
    private readonly WorldItems _worldItems;

    public ItemHolders(IEntities entities, WorldRefs refs, WorldItems worldItems)
    {
        _entities = entities;
        _refs = refs;
        _worldItems = worldItems;
    }

    // Finds the entity an item holder names, or returns false when it no longer is there.
    public bool TryFind(in ItemHolder holder, out EntityHandle entity)
    {
        switch (holder.Kind)
        {
            case ItemHolderKind.MainCharacter:
                MainCharacter mc = default;
                if (_entities.TryLookup<MainCharacter, PlayerId>(holder.Player, ref mc))
                {
                    entity = EntityHandle.Of(ref mc);
                    return true;
                }
                break;
            case ItemHolderKind.Ref:
                if (_refs.TryFind(holder.RefId, out entity) && entity.TryAs<Equipment>(out _))
                    return true;
                break;
            case ItemHolderKind.Container:
                if (_refs.TryFindContainer(holder.RefId, out var container))
                {
                    entity = EntityHandle.Of(ref container);
                    return true;
                }
                break;
            case ItemHolderKind.DroppedItem:
                if (_worldItems.TryFind(holder.RefId, out var dropped))
                {
                    entity = EntityHandle.Of(ref dropped);
                    return true;
                }
                break;
            case ItemHolderKind.None:
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(holder), holder.Kind, "Unknown item holder kind");
        }

        entity = default;
        return false;
    }

    // Whether an actor is a corpse: it has base health and none left.
    public bool IsCorpse(EntityHandle actor) =>
        actor.TryAs<Vitals>(out var vitals) && vitals.HpBase > 0f && vitals.Hp <= 0f;
}
