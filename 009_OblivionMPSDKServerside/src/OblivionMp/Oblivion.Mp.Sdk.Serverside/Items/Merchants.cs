using System.Numerics;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.Archetypes;
using OblivionMp.Sdk.Serverside.World;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Microsoft.Extensions.Logging;

namespace OblivionMp.Sdk.Serverside.Items;

/// <summary>
/// Finds a merchant's chest, moves sold stock to the buyer and values the
/// items that are traded.
/// </summary>
internal sealed class Merchants(IEntities entities, Inventories inventories, WorldRefs refs, WorldItems items, ILogger logger)
{
    public bool TryFindChest(uint merchantRefId, out ContainerTemplate template, out Container chest)
    {
        foreach (var candidate in entities.Query<ContainerTemplate>())
        {
            if (candidate.MerchantRefId != merchantRefId) continue;
            if (!refs.TryFindContainer(candidate.RefId, out chest)) continue;

            template = candidate.Keep();
            return true;
        }

        template = default;
        chest = default;
        return false;
    }

    /// <summary>
    /// Moves a sold item into the player from where it is: the merchant itself,
    /// a container in the area or an item lying in the area. Stock taken from
    /// the merchant leaves its inventory marked as server seeded.
    /// </summary>
    public bool TryTakeStock(uint merchantRefId, uint sourceRefId, AreaId area, Equipment player, in ItemStackData stack)
    {
        if (sourceRefId == merchantRefId)
        {
            if (!refs.TryFindNpc(merchantRefId, out var npc)) return false;

            var merchant = npc.As<Equipment>();
            if (inventories.CountCarried(merchant, stack) < stack.Count) return false;
            if (!inventories.TryMove(merchant, player, stack)) return false;

            merchant.IsServerSeeded = true;
            return true;
        }

        if (refs.TryFindContainer(sourceRefId, out var container))
            return refs.IsInArea(container, area) && inventories.TryMove(container.As<ContainerItems>(), player, stack);

        return items.TryFind(sourceRefId, out var item) && refs.IsInArea(item, area) && items.TryTake(item, stack, player);
    }

    public int MercantileOf(MainCharacter character)
    {
        const byte mercantile = 29;
        return character.ContainsSkillAttributeKey(mercantile) ? (int)character.GetSkillAttribute(mercantile) : 0;
    }

    /// <summary>
    /// The unit value of a form on the server, trusting the client for forms
    /// the server has no fixed value for.
    /// </summary>
    public int UnitValueOf(in ItemStackData stack, int clientValue)
    {
        if (stack.BaseId.FormId.Value == 0) return clientValue;

        foreach (var values in entities.Query<ItemValues>())
        {
            if (!values.ContainsValuesKey(stack.BaseId.FormId.Value)) break;

            var value = values.GetValues(stack.BaseId.FormId.Value);
            return value.HasComputedValue != 0 || value.Value == 0 ? clientValue : value.Value;
        }

        logger.LogWarning("Form {BaseId} has no base value on the server, trusting the client's {Value}", stack.BaseId, clientValue);
        return clientValue;
    }

    public ItemStackData GoldStack(int count)
        => new() { BaseId = (NetworkFormId)new FormId(15), Count = count, Durability = -1, Charge = -1 };
}
