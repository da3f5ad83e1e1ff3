using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.Items;

/// Money and barter authority: a merchant's stock, the item's own value and
/// the payer's Mercantile.
internal sealed class Merchants
{
    private readonly IEntities _entities;
    private readonly Inventories _inventories;
    private readonly WorldRefs _refs;
    private readonly WorldItems _items;
    private readonly ILogger _logger;

    public Merchants(IEntities entities, Inventories inventories, WorldRefs refs,
        WorldItems items, ILogger logger)
    {
        _entities = entities;
        _inventories = inventories;
        _refs = refs;
        _items = items;
        _logger = logger;
    }

    /// The merchant's own chest, found by the container template that names
    /// the merchant's refid.
    public bool TryFindChest(uint merchantRefId, out ContainerTemplate template, out Container chest)
    {
        // The first template that names this merchant and whose container is found wins; templates
        // whose container is not found are passed over.
        foreach (var entity in _entities.Query<ContainerTemplate>())
        {
            if (entity.MerchantRefId != merchantRefId)
            {
                continue;
            }

            if (_refs.TryFindContainer(entity.RefId, out chest))
            {
                template = entity.Keep();
                return true;
            }
        }

        template = default;
        chest = default;
        return false;
    }

    /// True when the stock came out of the source and went to the player.
    public bool TryTakeStock(uint merchantRefId, uint sourceRefId, AreaId area,
        Equipment player, in ItemStackData stack)
    {
        // This is the merchant's own stock, and the NPC must carry at least the whole count before
        // anything is moved.
        if (sourceRefId == merchantRefId)
        {
            if (!_refs.TryFindNpc(merchantRefId, out var vendor))
            {
                return false;
            }

            var stock = vendor.As<Equipment>();
            if (_inventories.CountCarried(stock, stack) < stack.Count ||
                !_inventories.TryMove(stock, player, stack))
            {
                return false;
            }

            // This is set only after the move has succeeded.
            stock.IsServerSeeded = true;
            return true;
        }

        // Any other source must be a container or a world item inside the trade's area, otherwise
        // the result is false.
        if (_refs.TryFindContainer(sourceRefId, out var box))
        {
            return _refs.IsInArea(EntityHandle.Of(ref box), area) && _inventories.TryMove(box.As<ContainerItems>(), player, stack);
        }

        return _items.TryFind(sourceRefId, out var item) && _refs.IsInArea(EntityHandle.Of(ref item), area) &&
            _items.TryTake(item, stack, player);
    }

    /// The character's Mercantile skill, 0 when it has none.
    public int MercantileOf(MainCharacter character)
    {
        // Mercantile's key among the skill attributes.
        byte key = (byte)CharacterAttribute.Mercantile;
        return character.ContainsSkillAttributeKey(ref key) ? (int)character.GetSkillAttribute(ref key) : 0;
    }

    /// The item's own value from the server's item values. The client's value
    /// is kept when the form has none there, or when its value is computed or 0.
    public int UnitValueOf(in ItemStackData stack, int clientValue)
    {
        // Form 0 has no entry to look up, so the client's value is returned as it is.
        if (stack.BaseId.FormId.Value == 0)
        {
            return clientValue;
        }

        // Only the first ItemValues entity is consulted, because the loop always ends after one
        // pass.
        foreach (var entity in _entities.Query<ItemValues>())
        {
            if (entity.ContainsValuesKey(stack.BaseId.FormId.Value))
            {
                // A computed value, or none at all, leaves the client's.
                var value = entity.GetValues(stack.BaseId.FormId.Value);
                // For example, a stored 25 returns 25, while a stored 0 or a computed value
                // returns clientValue.
                return value.HasComputedValue != 0 || value.Value == 0 ? clientValue : value.Value;
            }
            break;
        }
        // This is reached when there is no ItemValues entity, or when the first one lacks this
        // form.
        _logger.LogWarning("Form {BaseId} has no base value on the server, trusting the client's {Value}",
            stack.BaseId, clientValue);
        return clientValue;
    }

    /// A stack of gold (form 15), with no durability or charge (-1).
    public ItemStackData GoldStack(int count) =>
        new()
        {
            BaseId = new FormId(15),
            Count = count,
            Durability = InventoryEntry.NoInstanceOverride,
            Charge = InventoryEntry.NoInstanceOverride,
        };
}
