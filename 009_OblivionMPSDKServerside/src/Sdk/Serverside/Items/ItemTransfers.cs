/*
 * Checks and applies the item moves that a player reports for their own main character: picking
 * up, dropping, moving items to or from a container or corpse, buying, selling, pickpocketing and
 * harvesting. Apply picks a handler by the transfer's cause. Each handler first checks the
 * transfer's direction with IsSender, then finds the other holder or world object and confirms it
 * is in the sender's area. Only then does it change inventories or world entities. A check that
 * fails logs a warning and returns, and the later steps in that handler do not run.
 */
using System;
using Microsoft.Extensions.Logging;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.Archetypes;
using OblivionMp.Sdk.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Sdk.Serverside.Items;

/// <summary>
/// Holds no state of its own beyond the injected services, so every transfer is judged only against
/// the current entity and inventory state.
/// </summary>
internal sealed class ItemTransfers
{
    private readonly IEntities _entities;
    private readonly ServerRefIds _refIds;
    private readonly Inventories _inventories;
    private readonly WorldItems _worldItems;
    private readonly ItemHolders _itemHolders;
    private readonly Merchants _merchants;
    private readonly BarterPrices _barterPrices;
    private readonly WorldRefs _worldRefs;
    private readonly ILogger _logger;

    /// <summary>
    /// Only stores the services; nothing is looked up or checked until Apply runs.
    /// </summary>
    public ItemTransfers(IEntities entities, ServerRefIds serverRefIds, Inventories inventories,
        WorldItems worldItems, ItemHolders itemHolders, Merchants merchants, BarterPrices barterPrices,
        WorldRefs worldRefs, ILogger logger)
    {
        _entities = entities;
        _refIds = serverRefIds;
        _inventories = inventories;
        _worldItems = worldItems;
        _itemHolders = itemHolders;
        _merchants = merchants;
        _barterPrices = barterPrices;
        _worldRefs = worldRefs;
        _logger = logger;
    }

    /// <summary>
    /// The area passed in is the sender's area, and every handler compares the other side of the
    /// transfer against it.
    /// </summary>
    public void Apply(PlayerId sender, MainCharacter character, AreaId area, in ItemTransfer transfer)
    {
        switch (transfer.Cause)
        {
            case ItemTransferCause.PickUp:
                PickUp(sender, character, area, transfer);
                break;
            case ItemTransferCause.Drop:
                Drop(sender, character, area, transfer);
                break;
            case ItemTransferCause.MoveWithContainer:
                MoveWithContainer(sender, character, area, transfer);
                break;
            // A trade's direction comes from which side names the sender. To is checked first, so
            // a trade naming the sender on both sides is treated as a buy.
            case ItemTransferCause.BuyOrSell:
                if (IsSender(transfer.To, sender))
                    Buy(sender, character, area, transfer);
                else if (IsSender(transfer.From, sender))
                    Sell(sender, character, area, transfer);
                else
                    _logger.LogWarning("Trade from {Sender}: neither side of the transfer is the sender",
                        sender);
                break;
            case ItemTransferCause.Pickpocket:
                Pickpocket(sender, character, area, transfer);
                break;
            case ItemTransferCause.Harvest:
                Harvest(sender, character, area, transfer);
                break;
            // Only an unknown cause throws; every other rejected transfer just logs and returns.
            default:
                throw new ArgumentOutOfRangeException(nameof(transfer), transfer.Cause,
                    "Unknown item transfer cause");
        }
    }

    /// <summary>
    /// For a pickup, From.RefId names the dropped world item, and its current stack is what gets
    /// taken.
    /// </summary>
    private void PickUp(PlayerId sender, MainCharacter character, AreaId area, in ItemTransfer transfer)
    {
        var item = transfer.From.RefId;
        if (transfer.From.Kind != ItemHolderKind.World || !IsSender(transfer.To, sender))
        {
            _logger.LogWarning("Pickup {RefId:X} from {Sender}: it does not go from the world to the sender",
                item, sender);
            return;
        }

        // A missing item is logged at information level, because a lost race is an expected
        // outcome.
        if (!_worldItems.TryFind(item, out var dropped))
        {
            // Two players can ask for the same thing; only the first gets it.
            _logger.LogInformation("{Sender} reached for item {RefId:X}, it is already gone", sender, item);
            return;
        }

        if (!_worldRefs.IsInArea(EntityHandle.Of(ref dropped), area))
        {
            _logger.LogWarning("Pickup {RefId:X} from {Sender}: the sender is not in the item's area",
                item, sender);
            return;
        }

        var baseId = dropped.BaseId;
        // Take gets the requested count and returns how many it actually moved, so the log reports
        // that return value rather than Stack.Count.
        var taken = _worldItems.Take(dropped, transfer.Stack.Count,
            EntityHandle.Of(ref character).As<Equipment>());
        _logger.LogInformation("{Sender} picked up {Count} of {BaseId} from item {RefId:X}",
            sender, taken, baseId, item);
    }

    private void Drop(PlayerId sender, MainCharacter character, AreaId area, in ItemTransfer transfer)
    {
        var stack = transfer.Stack;
        var placement = transfer.Placement;
        // A drop must carry a positive count, come from the sender and go to the world.
        if (stack.Count <= 0 || !IsSender(transfer.From, sender)
            || transfer.To.Kind != ItemHolderKind.World)
        {
            _logger.LogWarning(
                "Drop from {Sender}: {Count} of {BaseId} is not a stack going from the sender to the world",
                sender, stack.Count, stack.BaseId);
            return;
        }

        Cell cell = default;
        // The cell must exist as a server entity, and its AreaId must equal the sender's area.
        if (!_entities.TryLookup<Cell, FullCellId>(placement.Cell, ref cell) || placement.Cell.AreaId != area)
        {
            _logger.LogWarning("Drop from {Sender}: cell {CellId} is not on the server or not in the sender's area",
                sender, placement.Cell);
            return;
        }

        // The stack is taken from the character before the world item is created, so a drop the
        // character cannot cover leaves nothing behind in the world.
        if (!_inventories.TryTake<Equipment>(EntityHandle.Of(ref character).As<Equipment>(), in stack))
        {
            _logger.LogWarning(
                "Drop from {Sender}: they do not carry {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, stack.Count, stack.BaseId, stack.Durability, stack.Charge);
            return;
        }

        // The new item gets a fresh ref id from the server sequence, and its other fields are
        // copied from the stack and the placement.
        var item = _entities.Create<DroppedItem>(cell, sender);
        item.RefId = _refIds.Next();
        item.BaseId = stack.BaseId;
        item.StackSize = stack.Count;
        item.Position = placement.Position;
        item.Rotation = placement.Rotation;
        item.Durability = stack.Durability;
        item.Charge = stack.Charge;
        _logger.LogInformation("{Sender} dropped {Count} of {BaseId} in {CellId} as item {RefId:X}",
            sender, stack.Count, stack.BaseId, placement.Cell, item.RefId);
    }

    private void MoveWithContainer(PlayerId sender, MainCharacter character, AreaId area,
        in ItemTransfer transfer)
    {
        var stack = transfer.Stack;
        // When To is the sender, the container is the From side; otherwise the sender must be the
        // From side. If both sides name the sender, takingOut is true and the container is a
        // Player holder, so the kind check below rejects it.
        var takingOut = IsSender(transfer.To, sender);
        if (stack.Count <= 0 || (!takingOut && !IsSender(transfer.From, sender)))
        {
            _logger.LogWarning(
                "Container transfer from {Sender}: {Count} of {BaseId} is not a stack or neither side is the sender",
                sender, stack.Count, stack.BaseId);
            return;
        }

        var container = takingOut ? transfer.From : transfer.To;
        // An NPC is accepted only as a corpse; living NPCs go through Pickpocket instead.
        if (container.Kind is not (ItemHolderKind.Npc or ItemHolderKind.Container)
                || !_itemHolders.TryFind(container, out var holder)
                || container.Kind == ItemHolderKind.Npc && !_itemHolders.IsCorpse(holder))
        {
            _logger.LogWarning(
                "Container transfer {RefId:X} from {Sender}: it is not a container or a corpse",
                container.RefId, sender);
            return;
        }

        if (!_worldRefs.IsInArea(holder, area))
        {
            _logger.LogWarning("Container transfer {RefId:X} from {Sender}: the sender is not in its area",
                container.RefId, sender);
            return;
        }

        var senderInventory = EntityHandle.Of(ref character).As<Equipment>();
        bool moved;
        // Holders with ContainerItems move through that component. Any other accepted holder, such
        // as a corpse, is used through its Equipment.
        if (holder.TryAs<ContainerItems>(out var containerItems))
        {
            moved = takingOut
                ? _inventories.TryMove(containerItems, senderInventory, in stack)
                : _inventories.TryMove(senderInventory, containerItems, in stack);
        }
        else
        {
            var equipment = holder.As<Equipment>();
            moved = takingOut ? _inventories.TryMove(equipment, senderInventory, in stack)
                : _inventories.TryMove(senderInventory, equipment, in stack);
            // IsServerSeeded is set only after a move into or out of that Equipment succeeds.
            if (moved)
            {
                equipment.IsServerSeeded = true;
            }
        }

        if (!moved)
        {
            _logger.LogWarning(
                "Container transfer {RefId:X} from {Sender}: the giver does not hold {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                container.RefId, sender, stack.Count, stack.BaseId, stack.Durability, stack.Charge);
            return;
        }

        _logger.LogInformation("{Sender} {Direction} {Count} of {BaseId} {Preposition} {RefId:X}",
            sender, takingOut ? "took" : "put", stack.Count, stack.BaseId,
            takingOut ? "from" : "into", container.RefId);
    }

    /// <summary>The sender took the named stack off the trader's chest and owes its price.</summary>
    private void Buy(PlayerId sender, MainCharacter character, AreaId area, in ItemTransfer transfer)
    {
        var stack = transfer.Stack;
        var merchantRefId = transfer.MerchantRefId;
        // Zero or negative counts are rejected before any merchant lookup.
        if (stack.Count <= 0)
        {
            _logger.LogWarning("Buy from {Sender}: {Count} of {BaseId} is not a stack",
                sender, stack.Count, stack.BaseId);
            return;
        }

        // The merchant's chest must exist and be in the sender's area. Only the chest entity is
        // needed here, not its template.
        if (!_merchants.TryFindChest(merchantRefId, out _, out var chest)
            || !_worldRefs.IsInArea(EntityHandle.Of(ref chest), area))
        {
            _logger.LogWarning(
                "Buy from {Sender}: merchant {Merchant:X} has no chest in the sender's area",
                sender, merchantRefId);
            return;
        }

        var senderInventory = EntityHandle.Of(ref character).As<Equipment>();
        // UnitValueOf combines the stack with the unit value the client reported. The bounds check
        // uses that value, the count and the sender's mercantile mastery.
        var unitValue = _merchants.UnitValueOf(in stack, transfer.UnitValue);
        var master = _barterPrices.IsMaster(_merchants.MercantileOf(character));
        if (!_barterPrices.IsBuyPriceValid(unitValue, stack.Count, transfer.Price, master))
        {
            _logger.LogWarning(
                "Buy from {Sender}: {Price} for {Count} of {BaseId} worth {Value} is outside what merchant {Merchant:X} could ask",
                sender, transfer.Price, stack.Count, stack.BaseId, unitValue, merchantRefId);
            return;
        }

        var gold = _merchants.GoldStack(transfer.Price);
        // Gold is counted before any stock moves, so a buyer short of gold leaves the merchant's
        // stock untouched.
        if (_inventories.CountCarried(senderInventory, in gold) < transfer.Price)
        {
            _logger.LogWarning("Buy from {Sender}: they carry less than {Price} gold", sender, transfer.Price);
            return;
        }

        // The stock is taken from the source named by From.RefId, within the sender's area, and
        // goes straight into the sender's inventory.
        if (!_merchants.TryTakeStock(merchantRefId, transfer.From.RefId, area, senderInventory, in stack))
        {
            _logger.LogWarning(
                "Buy from {Sender}: {Source:X} of merchant {Merchant:X} does not hold {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, transfer.From.RefId, merchantRefId, stack.Count, stack.BaseId,
                stack.Durability, stack.Charge);
            return;
        }

        // Gold is removed only after the stock has moved; the earlier CountCarried check
        // established that the sender carries at least the price.
        _inventories.TryTake(senderInventory, in gold);
        _logger.LogInformation("{Sender} bought {Count} of {BaseId} from {Merchant:X} for {Price}",
            sender, stack.Count, stack.BaseId, merchantRefId, transfer.Price);
    }

    /// <summary>The sender gave the named stack to the trader's chest and is owed its price.</summary>
    private void Sell(PlayerId sender, MainCharacter character, AreaId area, in ItemTransfer transfer)
    {
        var stack = transfer.Stack;
        var merchantRefId = transfer.MerchantRefId;
        if (stack.Count <= 0)
        {
            _logger.LogWarning("Sell from {Sender}: {Count} of {BaseId} is not a stack",
                sender, stack.Count, stack.BaseId);
            return;
        }

        // Unlike Buy, Sell needs the chest template, because its BarterGold sets how much the
        // merchant can pay.
        if (!_merchants.TryFindChest(merchantRefId, out var chestTemplate, out var chest)
            || !_worldRefs.IsInArea(EntityHandle.Of(ref chest), area))
        {
            _logger.LogWarning(
                "Sell from {Sender}: merchant {Merchant:X} has no chest in the sender's area",
                sender, merchantRefId);
            return;
        }

        var senderInventory = EntityHandle.Of(ref character).As<Equipment>();
        var mercantile = _merchants.MercantileOf(character);
        var unitValue = _merchants.UnitValueOf(in stack, transfer.UnitValue);
        // The merchant's available gold depends on the template's BarterGold and the sender's
        // mercantile, and the sell-price check is given that amount.
        var merchantGold = _barterPrices.MerchantGold(chestTemplate.BarterGold, mercantile);
        if (!_barterPrices.IsSellPriceValid(unitValue, stack.Count, transfer.Price, merchantGold, _barterPrices.IsMaster(mercantile)))
        {
            _logger.LogWarning(
                "Sell from {Sender}: {Price} for {Count} of {BaseId} worth {Value} is outside what merchant {Merchant:X} with {Gold} gold could pay",
                sender, transfer.Price, stack.Count, stack.BaseId, unitValue, merchantRefId, merchantGold);
            return;
        }

        // The sold stack moves from the sender into the chest's ContainerItems, and payment
        // follows only if that move succeeds.
        if (!_inventories.TryMove(senderInventory, EntityHandle.Of(ref chest).As<ContainerItems>(), in stack))
        {
            _logger.LogWarning(
                "Sell from {Sender}: they do not carry {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, stack.Count, stack.BaseId, stack.Durability, stack.Charge);
            return;
        }

        // A sale at price 0 adds nothing. Otherwise the sender gets one entry with FormId 15 and a
        // count equal to the price.
        if (transfer.Price > 0)
            _inventories.Add(senderInventory, new InventoryEntry(new FormId(15), transfer.Price, 0));

        _logger.LogInformation("{Sender} sold {Count} of {BaseId} to {Merchant:X} for {Price}",
            sender, stack.Count, stack.BaseId, merchantRefId, transfer.Price);
    }

    /// <summary>
    /// The sender took the named stack off the living victim's picture and put it in their own. The
    /// victim is whatever the target was: an NPC, or another player whose picture the server keeps.
    /// </summary>
    private void Pickpocket(PlayerId sender, MainCharacter character, AreaId area, in ItemTransfer transfer)
    {
        var stack = transfer.Stack;
        var victim = transfer.From;
        // The victim must be an NPC or a player other than the sender, and the stack must go to
        // the sender.
        if (stack.Count <= 0 || !IsSender(transfer.To, sender)
            || victim.Kind is not (ItemHolderKind.Npc or ItemHolderKind.Player)
            || IsSender(victim, sender))
        {
            _logger.LogWarning(
                "Pickpocket from {Sender}: {Count} of {BaseId} is not a stack going from someone else to the sender",
                sender, stack.Count, stack.BaseId);
            return;
        }

        // Corpses are rejected here; taking from a dead NPC goes through MoveWithContainer.
        if (!_itemHolders.TryFind(victim, out var holder) || _itemHolders.IsCorpse(holder))
        {
            _logger.LogWarning(
                "Pickpocket from {Sender}: victim {Victim:X} / {VictimPlayer} is not a living actor here",
                sender, victim.RefId, victim.Player);
            return;
        }

        if (!_worldRefs.IsInArea(holder, area))
        {
            _logger.LogWarning(
                "Pickpocket from {Sender}: victim {Victim:X} / {VictimPlayer} is not in the sender's area",
                sender, victim.RefId, victim.Player);
            return;
        }

        // The stack moves from the victim's Equipment into the sender's, and TryMove fails if the
        // victim lacks that exact stack.
        if (!_inventories.TryMove(holder.As<Equipment>(), EntityHandle.Of(ref character).As<Equipment>(), in stack))
        {
            _logger.LogWarning(
                "Pickpocket from {Sender}: victim {Victim:X} / {VictimPlayer} does not hold {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, victim.RefId, victim.Player, stack.Count, stack.BaseId, stack.Durability,
                stack.Charge);
            return;
        }

        // Only NPC victims are marked server-seeded; a player victim's equipment is left
        // unflagged.
        if (victim.Kind == ItemHolderKind.Npc)
        {
            var npc = holder.As<Equipment>();
            npc.IsServerSeeded = true;
        }

        _logger.LogInformation("{Sender} pickpocketed {Count} of {BaseId} from {Victim:X} / {VictimPlayer}",
            sender, stack.Count, stack.BaseId, victim.RefId, victim.Player);
    }

    /// <summary>
    /// The sender picked a stack off the named plant and carries it away; the server marks the
    /// plant harvested by the sender.
    /// </summary>
    private void Harvest(PlayerId sender, MainCharacter character, AreaId area, in ItemTransfer transfer)
    {
        var target = transfer.From.RefId;
        // A harvest must come from a world ref and go to the sender, like a pickup.
        if (transfer.From.Kind != ItemHolderKind.World || !IsSender(transfer.To, sender))
        {
            _logger.LogWarning(
                "Harvest {RefId:X} from {Sender}: it does not go from a plant to the sender",
                target, sender);
            return;
        }

        // The ref must resolve to a flora entity through WorldRefs, not through the world-item
        // store that pickups use.
        if (!_worldRefs.TryFindFlora(target, out var flora))
        {
            _logger.LogWarning("Harvest {RefId:X} from {Sender}: no plant holds that ref", target, sender);
            return;
        }

        if (!_worldRefs.IsInArea(EntityHandle.Of(ref flora), area))
        {
            _logger.LogWarning("Harvest {RefId:X} from {Sender}: the sender is not in the plant's area",
                target, sender);
            return;
        }

        // A plant already harvested is logged at information level, because two players racing for
        // it is expected.
        if (flora.IsHarvested)
        {
            // Two players can ask for the same plant; only the first gets it.
            _logger.LogInformation("{Sender} reached for plant {RefId:X}, it is already harvested", sender, target);
            return;
        }

        // The plant is marked harvested by the sender before the stack is added. The stack's base
        // id, count, durability and charge are taken as the transfer states them.
        flora.IsHarvested = true;
        flora.HarvestedBy = sender;
        var stack = transfer.Stack;
        _inventories.Add(EntityHandle.Of(ref character).As<Equipment>(), new InventoryEntry(stack.BaseId, stack.Count, 0)
        {
            Health = stack.Durability,
            Charge = stack.Charge,
        });
        _logger.LogInformation("{Sender} harvested plant {RefId:X}", sender, target);
    }

    /// <summary>
    /// Only a Player holder whose Player equals the sender matches; world, NPC and container
    /// holders never do.
    /// </summary>
    private static bool IsSender(in ItemHolder holder, PlayerId sender) =>
        holder.Kind == ItemHolderKind.Player && holder.Player == sender;
}
