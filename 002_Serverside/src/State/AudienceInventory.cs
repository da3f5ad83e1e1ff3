using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside;
using BraviLor.Api.Idents;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Quests.Serverside.State;

/// <summary>
/// Cross-entity item consumption. Single rule: when the quest removes
/// items, the stack leaves the audience that holds it.
/// </summary>
internal sealed class AudienceInventory
{
    public const uint
        GoldFormId = 0x0000_000F;


    private IEntities
        _entities;

    private ILogger
        _logger;


    public AudienceInventory(IEntities entities, ILogger logger)
    {
        _entities = entities;
        _logger = logger;
    }


    /// <summary>
    /// Removes <paramref name="amount"/> of the item from the players in the
    /// audience, largest holdings first. Returns how many units were actually
    /// found — a shortfall is possible when the audience does not hold enough
    /// of the item.
    /// </summary>
    public int Take(Audience audience, uint formId, int amount)
    {
        if (amount <= 0)
            throw new System.ArgumentOutOfRangeException(nameof(amount), amount, "Take amount must be positive");


        var holdings = CollectHoldings(formId);
        var takes    = new Dictionary<PlayerId, int>();


        int remaining = amount;

        foreach ((PlayerId player, int held) in holdings.OrderByDescending(holding => holding.Value))
        {
            if (remaining == 0)
                break;

            if (!audience.Includes(player))
                continue;


            int take = System.Math.Min(held, remaining);

            takes[player] = take;
            remaining    -= take;
        }


        ApplyTakes(formId, takes);


        int taken = amount - remaining;

        if (remaining > 0)
            _logger.LogWarning("Take of {Amount} x 0x{FormId:X8} only found {Taken} across the audience",
                amount, formId, taken);

        else
            _logger.LogInformation("Took {Taken} x 0x{FormId:X8} from {PlayerCount} player(s)", taken, formId, takes.Count);


        return taken;
    }

    /// <summary>
    /// Takes the item once from the audience as a whole, spreading the
    /// payment evenly across holders instead of draining one of them.
    /// </summary>
    public int TakeFromEveryone(Audience audience, uint formId, int amount)
    {
        if (amount <= 0)
            throw new System.ArgumentOutOfRangeException(nameof(amount), amount, "Take amount must be positive");


        // Poorest first, so what a holder cannot pay of their fair share
        // is carried over to the richer holders that follow.
        var holders = CollectHoldings(formId)
                      .Where(holding => audience.Includes(holding.Key))
                      .OrderBy(holding => holding.Value)
                      .ToList();

        var takes = new Dictionary<PlayerId, int>();

        int remaining = amount;
        int holdersLeft = holders.Count;


        foreach ((PlayerId player, int held) in holders)
        {
            int fairShare = remaining / holdersLeft;
            int take      = System.Math.Min(held, fairShare);


            if (take > 0)
                takes[player] = take;


            remaining -= take;
            holdersLeft--;
        }

        // Whatever is still owed is taken from what the holders have left,
        // richest first.
        foreach ((PlayerId player, int held) in System.Linq.Enumerable.Reverse(holders))
        {
            if (remaining == 0)
                break;


            int already = takes.GetValueOrDefault(player);
            int extra   = System.Math.Min(held - already, remaining);


            if (extra > 0)
            {
                takes[player] =   already + extra;
                remaining     -=  extra;
            }    
        }


        // Each holder's part of the shared take.
        foreach ((PlayerId player, int take) in takes)  
            _logger.LogInformation("Player {Player} pays {Paying} x 0x{FormId:X8} toward a take of {Amount}", player, take, formId, amount);


        ApplyTakes(formId, takes);


        int taken = amount - remaining;

        if (remaining > 0)
            _logger.LogWarning("Shared take of {Amount} x 0x{FormId:X8} only found {Taken} across the audience", amount, formId, taken);


        return taken;
    }

    private Dictionary<PlayerId, int> CollectHoldings(uint formId) {
        var holdings = new Dictionary<PlayerId, int>();


        foreach (MainCharacter main in _entities.Query<MainCharacter>())
        {
            Equipment inventory = main.As<Equipment>();


            for (int i = 0; i < inventory.ItemsCount; i++)
            {
                var entry = inventory.GetItems(i);


                if ((uint) entry.FormId.FormId != formId)
                    continue;


                holdings[main.PlayerId]
                    = holdings.TryGetValue(main.PlayerId, out int held)
                    ? (held + entry.Count)
                    : entry.Count;
            }
        }

        return holdings;
    }

    private void ApplyTakes(uint formId, Dictionary<PlayerId, int> takes) {
        if (takes.Count == 0)
            return;


        foreach (MainCharacter main in _entities.Query<MainCharacter>())
        {
            if (!takes.TryGetValue(main.PlayerId, out int take) || take == 0)
                continue;


            Equipment inventory = main.As<Equipment>();


            for (int i = 0; i < inventory.ItemsCount && take > 0; i++)
            {
                var entry = inventory.GetItems(i);

                if ((uint) entry.FormId.FormId != formId || entry.Count <= 0)
                    continue;


                int removing = System.Math.Min(entry.Count, take);


                entry.Count -= removing;
                take        -= removing;


                inventory.SetItems(i, ref entry);
            }


            takes[main.PlayerId] = take;
        }
    }
}
