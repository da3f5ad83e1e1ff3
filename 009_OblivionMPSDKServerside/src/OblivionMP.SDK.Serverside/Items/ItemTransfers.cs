/*
 * Checks and applies item transfers that a player's client reports. Apply picks one handler per
 * transfer cause, and each handler checks its conditions in a fixed order. It first checks that
 * the transfer's direction involves the sender, then that the target entity exists on the server,
 * then that it lies in the sender's area. At the first failed check a handler logs and returns
 * before touching any inventory, world item or plant. The class keeps no state between calls, so
 * events can be applied in any order without affecting each other through this object.
 */
using System;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using ServerEntities = BraviLor.SDK.Server.Entities.IEntities;

namespace OblivionMP.SDK.Serverside.Items;

/// <summary>
/// The primary constructor only captures collaborating services. Every handler reads and writes
/// world state through them, never through fields of its own, so one instance can serve all
/// senders.
/// </summary>
internal sealed class ItemTransfers(
    ServerEntities entities, ServerRefIds serverRefIds,
    Inventories inventories, WorldItems worldItems, ItemHolders itemHolders,
    Merchants merchants, BarterPrices barterPrices, WorldRefs worldRefs,
    ILogger logger
)
{
    /// <summary>
    /// The sender is the player whose client reported the event, the character is that player's
    /// main character, and the area is where the sender is. Every handler uses the area to reject
    /// targets the sender could not reach.
    /// </summary>
    public void Apply(PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        switch (transfer.Cause)
        {
            case ItemTransferCause.Pickup:
                PickUp(sender, character, area, transfer);
                break;
            case ItemTransferCause.Drop:
                Drop(sender, character, area, transfer);
                break;
            case ItemTransferCause.Container:
                MoveWithContainer(sender, character, area, transfer);
                break;
            case ItemTransferCause.Trade:
                // Trade direction comes from which side is the sender: goods going to the sender
                // are a purchase, goods coming from the sender are a sale. If both sides matched
                // the sender, this first test would win and the trade would be handled as a buy.
                if (IsSender(transfer.To, sender))
                    Buy(sender, character, area, transfer);
                else if (IsSender(transfer.From, sender))
                    Sell(sender, character, area, transfer);
                else
                    logger.LogWarning(
                        "Trade from {Sender}: neither side of the transfer is the sender", sender);

                break;
            case ItemTransferCause.Pickpocket:
                Pickpocket(sender, character, area, transfer);
                break;
            case ItemTransferCause.Harvest:
                Harvest(sender, character, area, transfer);
                break;
            default:
                // An unknown cause throws instead of logging, unlike the validation failures
                // below, so it reaches the caller as an exception.
                throw new ArgumentOutOfRangeException(
                    nameof(transfer), transfer.Cause, "Unknown item transfer cause");
        }
    }

    /// <summary>
    /// Moves a loose world item into the sender's equipment. The source must be the world and the
    /// destination must be the sender as a player holder.
    /// </summary>
    private void PickUp(
        PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        var refId = transfer.From.RefId;

        if (transfer.From.Kind != ItemHolderKind.World || !IsSender(transfer.To, sender))
        {
            logger.LogWarning(
                "Pickup {RefId:X} from {Sender}: it does not go from the world to the sender",
                refId, sender);
            return;
        }

        // A missing ref is logged only at information level, as a lost race for an item that is
        // already gone rather than a bad request.
        if (!worldItems.TryFind(refId, out var item))
        {
            logger.LogInformation(
                "{Sender} reached for item {RefId:X}, it is already gone", sender, refId);
            return;
        }

        // The item's own area must equal the sender's area, so a player cannot collect items in an
        // area they are not in.
        if (!worldRefs.IsInArea(EntityHandle.Of(ref item), area))
        {
            logger.LogWarning(
                "Pickup {RefId:X} from {Sender}: the sender is not in the item's area",
                refId, sender);
            return;
        }

        // The base id is read before Take so that the log does not depend on what Take does to the
        // item. Take returns the count it actually moved, which can differ from the requested
        // count, and the log reports the returned figure.
        var baseId = item.BaseId;
        var count = worldItems.Take(item, transfer.Stack.Count, character.As<Equipment>());

        logger.LogInformation(
            "{Sender} picked up {Count} of {BaseId} from item {RefId:X}", sender, count, baseId, refId);
    }

    /// <summary>
    /// Puts a stack on the ground as a new DroppedItem. The source is either the sender's own
    /// inventory or an actor whose owner is the sender. A zero or negative count is rejected, as is
    /// any destination other than the world.
    /// </summary>
    private void Drop(
        PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        var stack = transfer.Stack;
        var placement = transfer.Placement;
        var fromActor = transfer.From.Kind == ItemHolderKind.Actor;

        if (stack.Count <= 0 || (!fromActor && !IsSender(transfer.From, sender)) ||
            transfer.To.Kind != ItemHolderKind.World)
        {
            logger.LogWarning(
                "Drop from {Sender}: {Count} of {BaseId} is not a stack going from the sender or an actor to the world",
                sender, stack.Count, stack.BaseId);
            return;
        }

        // The lookup fills a variable passed by reference, so the variable needs an initial value.
        // The cell must exist on the server, and the area id in the placement's cell must match
        // the sender's area.
        Cell cell = default;

        if (!entities.TryLookup<Cell, FullCellId>(placement.Cell, ref cell) ||
            placement.Cell.AreaId != area)
        {
            logger.LogWarning(
                "Drop from {Sender}: cell {CellId} is not on the server or not in the sender's area",
                sender, placement.Cell);
            return;
        }

        // The character's equipment is the default source. When the source is an actor, it is
        // replaced by that actor's equipment, but only if the actor resolves, has a known owner
        // equal to the sender and stands in the sender's area.
        var holder = character.As<Equipment>();

        if (fromActor)
        {
            var from = transfer.From;
            PlayerId holderOwner = default;

            if (!itemHolders.TryFind(in from, out var fromHolder) ||
                !EntityOwnership.TryGetOwner(fromHolder, out holderOwner) ||
                holderOwner != sender || !worldRefs.IsInArea(fromHolder, area))
            {
                logger.LogWarning(
                    "Drop from {Sender}: actor {Actor:X} is not one they run in their area", sender, transfer.From.RefId);
                return;
            }

            holder = fromHolder.As<Equipment>();
        }

        // The take must match the whole stack: count, base id, durability and charge, as the
        // warning lists. If no single entry carries that, nothing is created in the world.
        if (!inventories.TryTake(holder, in stack))
        {
            logger.LogWarning(
                "Drop from {Sender}: {Actor:X} / {Player} does not carry {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, transfer.From.RefId, transfer.From.Player, stack.Count, stack.BaseId,
                stack.Durability, stack.Charge);
            return;
        }

        // The actor's equipment is flagged only after its inventory has actually changed. A failed
        // take returns earlier and leaves the flag unset.
        if (fromActor)
            holder.IsServerSeeded = true;

        // The world item is created in the validated cell with the sender passed to Create. It
        // gets a fresh server ref id and copies every stack property, so picking it up later
        // restores the same durability and charge.
        var item = entities.Create<DroppedItem>(cell, sender);
        item.RefId = serverRefIds.Next();
        item.BaseId = stack.BaseId;
        item.StackSize = stack.Count;
        item.Position = placement.Position;
        item.Rotation = placement.Rotation;
        item.Durability = stack.Durability;
        item.Charge = stack.Charge;

        logger.LogInformation(
            "{Sender} dropped {Count} of {BaseId} from {Actor:X} / {Player} in {CellId} as item {RefId:X}",
            sender, stack.Count, stack.BaseId, transfer.From.RefId, transfer.From.Player,
            placement.Cell, item.RefId);
    }

    /// <summary>
    /// Moves a stack between the sender and a container or corpse. If the sender is the
    /// destination, items are taken out and the other side is the source. Otherwise the sender must
    /// be the source and items are put in.
    /// </summary>
    private void MoveWithContainer(
        PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        var stack = transfer.Stack;
        var takingOut = IsSender(transfer.To, sender);

        if (stack.Count <= 0 || (!takingOut && !IsSender(transfer.From, sender)))
        {
            logger.LogWarning(
                "Container transfer from {Sender}: {Count} of {BaseId} is not a stack or neither side is the sender",
                sender, stack.Count, stack.BaseId);
            return;
        }

        var container = takingOut ? transfer.From : transfer.To;

        // Actor holders qualify only when they resolve to a corpse. Living actors are rejected
        // here and reach their inventories only through Pickpocket.
        if ((container.Kind != ItemHolderKind.Container && container.Kind != ItemHolderKind.Actor) ||
            !itemHolders.TryFind(in container, out var entity) ||
            (container.Kind == ItemHolderKind.Actor && !itemHolders.IsCorpse(entity)))
        {
            logger.LogWarning(
                "Container transfer {RefId:X} from {Sender}: it is not a container or a corpse",
                container.RefId, sender);
            return;
        }

        if (!worldRefs.IsInArea(entity, area))
        {
            logger.LogWarning(
                "Container transfer {RefId:X} from {Sender}: the sender is not in its area",
                container.RefId, sender);
            return;
        }

        var holder = character.As<Equipment>();
        bool moved;

        // Entities with container items use that holder. Anything else, which in practice means a
        // corpse, uses its equipment and is flagged as server-seeded after a successful move.
        if (entity.TryAs<ContainerItems>(out var containerHolder))
        {
            moved = takingOut
                ? inventories.TryMove(containerHolder, holder, in stack)
                : inventories.TryMove(holder, containerHolder, in stack);
        }
        else
        {
            var otherHolder = entity.As<Equipment>();

            moved = takingOut
                ? inventories.TryMove(otherHolder, holder, in stack)
                : inventories.TryMove(holder, otherHolder, in stack);

            if (moved)
                otherHolder.IsServerSeeded = true;
        }

        if (!moved)
        {
            logger.LogWarning(
                "Container transfer {RefId:X} from {Sender}: the giver does not hold {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                container.RefId, sender, stack.Count, stack.BaseId, stack.Durability, stack.Charge);
            return;
        }

        logger.LogInformation(
            "{Sender} {Direction} {Count} of {BaseId} {Preposition} {RefId:X}",
            sender, takingOut ? "took" : "put", stack.Count, stack.BaseId,
            takingOut ? "from" : "into", container.RefId);
    }

    /// <summary>
    /// Moves merchant stock to the sender in exchange for gold. The order is count, merchant chest
    /// in the sender's area, price bounds, gold carried, then the stock move. Gold is removed last,
    /// only after the stock has reached the sender.
    /// </summary>
    private void Buy(
        PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        var stack = transfer.Stack;
        var merchantRefId = transfer.MerchantRefId;

        if (stack.Count <= 0)
        {
            logger.LogWarning(
                "Buy from {Sender}: {Count} of {BaseId} is not a stack", sender, stack.Count, stack.BaseId);
            return;
        }

        if (!merchants.TryFindChest(merchantRefId, out var template, out var chest) ||
            !worldRefs.IsInArea(EntityHandle.Of(ref chest), area))
        {
            logger.LogWarning(
                "Buy from {Sender}: merchant {Merchant:X} has no chest in the sender's area", sender, merchantRefId);
            return;
        }

        var holder = character.As<Equipment>();
        // The unit value is worked out by the merchant service from the stack and the unit value
        // the client reported. Whether the sender counts as a master depends on the mercantile
        // value read from their character.
        var value = merchants.UnitValueOf(stack, transfer.UnitValue);
        var master = barterPrices.IsMaster(merchants.MercantileOf(character));

        if (!barterPrices.IsBuyPriceValid(value, stack.Count, transfer.Price, master))
        {
            logger.LogWarning(
                "Buy from {Sender}: {Price} for {Count} of {BaseId} worth {Value} is outside what merchant {Merchant:X} could ask",
                sender, transfer.Price, stack.Count, stack.BaseId, value, merchantRefId);
            return;
        }

        var gold = merchants.GoldStack(transfer.Price);

        // Gold is counted, not taken, at this point. For example, a price of 120 against 100
        // carried gold is rejected before any stock moves.
        if (inventories.CountCarried(holder, in gold) < transfer.Price)
        {
            logger.LogWarning(
                "Buy from {Sender}: they carry less than {Price} gold", sender, transfer.Price);
            return;
        }

        if (!merchants.TryTakeStock(merchantRefId, transfer.From.RefId, area, holder, in stack))
        {
            logger.LogWarning(
                "Buy from {Sender}: {Source:X} of merchant {Merchant:X} does not hold {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, transfer.From.RefId, merchantRefId, stack.Count, stack.BaseId, stack.Durability,
                stack.Charge);
            return;
        }

        inventories.TryTake(holder, in gold);

        logger.LogInformation(
            "{Sender} bought {Count} of {BaseId} from {Merchant:X} for {Price}",
            sender, stack.Count, stack.BaseId, merchantRefId, transfer.Price);
    }

    /// <summary>
    /// Moves a stack from the sender into the merchant's chest, then pays the sender. The
    /// merchant's gold comes from the template's barter gold and the sender's mercantile. The price
    /// must fit both the item's value and that gold limit.
    /// </summary>
    private void Sell(
        PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        var stack = transfer.Stack;
        var merchantRefId = transfer.MerchantRefId;

        if (stack.Count <= 0)
        {
            logger.LogWarning(
                "Sell from {Sender}: {Count} of {BaseId} is not a stack", sender, stack.Count, stack.BaseId);
            return;
        }

        if (!merchants.TryFindChest(merchantRefId, out var template, out var chest) ||
            !worldRefs.IsInArea(EntityHandle.Of(ref chest), area))
        {
            logger.LogWarning(
                "Sell from {Sender}: merchant {Merchant:X} has no chest in the sender's area", sender, merchantRefId);
            return;
        }

        var holder = character.As<Equipment>();
        var mercantile = merchants.MercantileOf(character);
        var value = merchants.UnitValueOf(stack, transfer.UnitValue);
        var gold = barterPrices.MerchantGold(template.BarterGold, mercantile);
        var master = barterPrices.IsMaster(mercantile);

        if (!barterPrices.IsSellPriceValid(value, stack.Count, transfer.Price, gold, master))
        {
            logger.LogWarning(
                "Sell from {Sender}: {Price} for {Count} of {BaseId} worth {Value} is outside what merchant {Merchant:X} with {Gold} gold could pay",
                sender, transfer.Price, stack.Count, stack.BaseId, value, merchantRefId, gold);
            return;
        }

        // The chest's container items are the destination, so sold goods join the same chest that
        // Buy draws stock from.
        if (!inventories.TryMove(holder, chest.As<ContainerItems>(), in stack))
        {
            logger.LogWarning(
                "Sell from {Sender}: they do not carry {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, stack.Count, stack.BaseId, stack.Durability, stack.Charge);
            return;
        }

        // Payment is added only after the stack has moved. A price of zero adds no entry, so a
        // free sale never creates an empty one.
        if (transfer.Price > 0)
            inventories.Add(holder, new InventoryEntry(new FormId(15u), transfer.Price, 0));

        logger.LogInformation(
            "{Sender} sold {Count} of {BaseId} to {Merchant:X} for {Price}",
            sender, stack.Count, stack.BaseId, merchantRefId, transfer.Price);
    }

    /// <summary>
    /// Moves a stack from another living player or actor to the sender. The source may not be the
    /// sender, the destination must be the sender, and the count must be positive.
    /// </summary>
    private void Pickpocket(
        PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        var stack = transfer.Stack;
        var from = transfer.From;

        if (stack.Count <= 0 || !IsSender(transfer.To, sender) ||
            (from.Kind != ItemHolderKind.Player && from.Kind != ItemHolderKind.Actor) ||
            IsSender(from, sender))
        {
            logger.LogWarning(
                "Pickpocket from {Sender}: {Count} of {BaseId} is not a stack going from someone else to the sender",
                sender, stack.Count, stack.BaseId);
            return;
        }

        // Corpses are refused here because they are handled as containers in MoveWithContainer.
        if (!itemHolders.TryFind(in from, out var entity) || itemHolders.IsCorpse(entity))
        {
            logger.LogWarning(
                "Pickpocket from {Sender}: victim {Victim:X} / {VictimPlayer} is not a living actor here",
                sender, from.RefId, from.Player);
            return;
        }

        if (!worldRefs.IsInArea(entity, area))
        {
            logger.LogWarning(
                "Pickpocket from {Sender}: victim {Victim:X} / {VictimPlayer} is not in the sender's area",
                sender, from.RefId, from.Player);
            return;
        }

        // Both sides are read as equipment, and the move must match count, durability and charge
        // exactly, or nothing changes.
        if (!inventories.TryMove(entity.As<Equipment>(), character.As<Equipment>(), in stack))
        {
            logger.LogWarning(
                "Pickpocket from {Sender}: victim {Victim:X} / {VictimPlayer} does not hold {Count} of {BaseId} with durability {Durability} and charge {Charge}",
                sender, from.RefId, from.Player, stack.Count, stack.BaseId, stack.Durability, stack.Charge);
            return;
        }

        // Only actor victims are flagged. A player victim's equipment is left unflagged after the
        // move.
        if (from.Kind == ItemHolderKind.Actor)
        {
            var equipment = entity.As<Equipment>();
            equipment.IsServerSeeded = true;
        }

        logger.LogInformation(
            "{Sender} pickpocketed {Count} of {BaseId} from {Victim:X} / {VictimPlayer}",
            sender, stack.Count, stack.BaseId, from.RefId, from.Player);
    }

    /// <summary>
    /// Marks a plant as harvested by the sender and gives the sender the reported stack. The source
    /// must be a world ref that resolves to flora in the sender's area.
    /// </summary>
    private void Harvest(
        PlayerId sender, MainCharacter character, AreaId area, in ItemTransferEvent transfer)
    {
        var refId = transfer.From.RefId;

        if (transfer.From.Kind != ItemHolderKind.World || !IsSender(transfer.To, sender))
        {
            logger.LogWarning(
                "Harvest {RefId:X} from {Sender}: it does not go from a plant to the sender", refId, sender);
            return;
        }

        if (!worldRefs.TryFindFlora(refId, out var flora))
        {
            logger.LogWarning(
                "Harvest {RefId:X} from {Sender}: no plant holds that ref", refId, sender);
            return;
        }

        if (!worldRefs.IsInArea(EntityHandle.Of(ref flora), area))
        {
            logger.LogWarning(
                "Harvest {RefId:X} from {Sender}: the sender is not in the plant's area", refId, sender);
            return;
        }

        // A plant that is already harvested counts as a lost race and is logged only at
        // information level. Because the flag is set before the inventory entry is added, the same
        // plant yields once per harvested state.
        if (flora.IsHarvested)
        {
            logger.LogInformation(
                "{Sender} reached for plant {RefId:X}, it is already harvested", sender, refId);
            return;
        }

        flora.IsHarvested = true;
        flora.HarvestedBy = sender;
        // The entry takes its base id and count from the event's stack. The stack's durability
        // goes into Health and its charge into Charge.
        inventories.Add(character.As<Equipment>(), new InventoryEntry(transfer.Stack.BaseId, transfer.Stack.Count, 0)
        {
            Health = transfer.Stack.Durability,
            Charge = transfer.Stack.Charge,
        });

        logger.LogInformation(
            "{Sender} harvested plant {RefId:X}", sender, refId);
    }

    /// <summary>
    /// Only player-kind holders can match. An actor owned by the sender never counts as the sender,
    /// which is why Drop checks actor ownership separately.
    /// </summary>
    private static bool IsSender(in ItemHolder holder, PlayerId sender) =>
        holder.Kind == ItemHolderKind.Player && holder.Player == sender;
}
