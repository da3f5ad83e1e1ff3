/*
 * Rolls a leveled list into creatures and items with their counts, recursing into nested lists and
 * collecting every unresolved list id. RollList appends to one shared result across the recursion
 * and picks entries through Pick. When a list is picked only once, RollList multiplies what that
 * pick produced by the requested count. Pick fixes the level used and the number of picks.
 * TryPickOne draws one entry from the entries sorted by level, honouring the none chance and a
 * minimum eligible level.
 */
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Serverside.Archetypes;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.Spawners;

/// <summary>Recursive roll of a leveled list at a given total level.</summary>
public sealed class LeveledListRoll(IEntities entities, Random random, int levelDifferenceMax)
{
    /// <summary>A key value of 0 in the engine's level difference multiplier means the default: the list can use any entry up to the player's level.</summary>
    public const int EngineLevelDifferenceMax = 8;

    public LeveledListRollResult Roll(FormId listId, int level, int count)
    {
        LeveledListRollResult result = new();

        LeveledListTemplate template = FindList(listId);
        if (!template.IsValid)
        {
            // A missing top-level list returns an otherwise empty result.
            result.MissingLists.Add(listId);
            return result;
        }

        RollList(template, level, count, result);
        return result;
    }

    internal static List<LeveledListItem> Pick(in LeveledListRules list, List<LeveledListItem> entries, int level, int count, Random random, int levelDifferenceMax)
    {
        List<LeveledListItem> picked = [];

        // Example: level 30 with entries up to level 20 uses level 20.
        int used = list.CalcAllLevels ? int.Min(level, HighestLevel(entries)) : level;

        // Without CalcEachCount, one pick stands for the whole count and is scaled afterwards in
        // RollList.
        int picks = list.CalcEachCount ? count : 1;
        for (int n = 0; n < picks; n++)
        {
            if (TryPickOne(in list, entries, used, random, levelDifferenceMax, out LeveledListItem choice))
                picked.Add(choice);
        }

        return picked;
    }

    private void RollList(LeveledListTemplate template, int level, int count, LeveledListRollResult result)
    {
        LeveledListRules rules = new(template.ChanceNone, template.CalcAllLevels, template.CalcEachCount);

        // Marks where this call's output starts, so the scaling below touches only what this list
        // and its nested lists added.
        int creaturesFrom = result.Creatures.Count, itemsFrom = result.Items.Count;
        foreach (LeveledListItem entry in Pick(in rules, EntriesOf(template), level, count, random, levelDifferenceMax))
        {
            switch (entry.Kind)
            {
                case FormType.LeveledCreature:
                case FormType.LeveledItem:
                    // A nested list rolls at the same level, with the entry's count as its own
                    // count.
                    LeveledListTemplate nested = FindList(entry.Form);
                    if (nested.IsValid)
                        RollList(nested, level, entry.Count, result);
                    else
                        result.MissingLists.Add(entry.Form);
                    break;
                case FormType.Creature:
                case FormType.NPC:
                    result.Creatures.Add(new(entry.Form, entry.Count));
                    break;
                case FormType.Misc:
                case FormType.Apparatus:
                case FormType.Armor:
                case FormType.Book:
                case FormType.Clothing:
                case FormType.Ingredient:
                case FormType.Light:
                case FormType.Weapon:
                case FormType.Ammo:
                case FormType.SoulGem:
                case FormType.Key:
                case FormType.AlchemyItem:
                case FormType.SigilStone:
                    result.Items.Add(new(entry.Form, entry.Count));
                    break;
                default:
                    throw new ArgumentOutOfRangeException(nameof(entry), entry.Kind, "A leveled list entry is a creature, an NPC, an item or a nested list.");
            }
        }

        if (rules.CalcEachCount) return;

        // Picked once, so every count rolled from this list, nested lists included, is repeated by its count.
        for (int n = creaturesFrom; n < result.Creatures.Count; n++)
        {
            // Example: a list count of 3 and a rolled count of 2 give 6.
            result.Creatures[n] = new(result.Creatures[n].Form, result.Creatures[n].Count * count);
        }
        for (int n = itemsFrom; n < result.Items.Count; n++)
        {
            result.Items[n] = new(result.Items[n].Form, result.Items[n].Count * count);
        }
    }

    private LeveledListTemplate FindList(FormId id)
    {
        LeveledListTemplate template = default;

        foreach (LeveledListTemplate candidate in entities.Query<LeveledListTemplate>())
        {
            // The last matching template wins; if none matches, the default is returned, and it is
            // not valid.
            if (candidate.Id == id)
                template = candidate.Keep();
        }

        return template;
    }

    private static List<LeveledListItem> EntriesOf(LeveledListTemplate template)
    {
        List<LeveledListItem> entries = new(template.EntriesCount);
        for (int n = 0; n < template.EntriesCount; n++)
        {
            entries.Add(template.GetEntries(n));
        }

        // The roll walks the entries in level order.
        return entries.OrderBy(entry => entry.Level).ToList();
    }

    private static bool TryPickOne(in LeveledListRules list, List<LeveledListItem> entries, int used, Random random, int levelDifferenceMax, out LeveledListItem picked)
    {
        picked = default;

        // A zero chance takes no random number for the chance.
        if (list.ChanceNone != 0 && random.Next(100) < list.ChanceNone) return false;

        // Without per-player level difference the engine carries no minimum and every entry up to the player's level is taken.
        int minimum = MinEligibleLevel(in list, used, levelDifferenceMax);

        // The walk keeps a run of candidates starting at chosenFrom. Each higher level restarts
        // the run until an entry reaches the minimum; after that, later entries only extend the
        // run. Example with levels 1, 5 and 10 and a used level of 10: with a minimum of 10, only
        // the level 10 entry remains; with a minimum of 2, the run restarts at 5 and then grows to
        // cover 5 and 10.
        int chosenFrom = -1, level = 0, chosenCount = 0;
        bool canPickHigher = false;
        for (int n = 0; n < entries.Count; n++)
        {
            int entryLevel = entries[n].Level;
            // Entries are sorted, so the first one above the used level ends the walk.
            if (entryLevel > used) break;

            if (entryLevel > level && (level == 0 || !canPickHigher))
            {
                // Once an entry at or above the minimum is chosen, every higher entry up to the level joins the pick.
                if (entryLevel >= minimum)
                    canPickHigher = true;
                chosenFrom = n;
                level = entryLevel;
                chosenCount = 1;
            }
            else
            {
                chosenCount++;
            }
        }

        if (chosenFrom < 0) return false;

        // Picks uniformly within the run, which relies on the level sort keeping the run
        // contiguous.
        picked = entries[chosenFrom + random.Next(chosenCount)];
        return true;
    }

    private static int MinEligibleLevel(in LeveledListRules list, int used, int levelDifferenceMax)
    {
        // Without CalcAllLevels the minimum is the used level itself, so only the highest level
        // not above it can be picked.
        if (!list.CalcAllLevels) return used;
        // A zero difference removes the minimum, so the first entry already reaches it and every
        // later entry up to the used level joins the run.
        if (levelDifferenceMax == 0) return int.MinValue;
        // Example: a used level of 20 and a difference of 8 give a minimum of 12.
        return used - levelDifferenceMax;
    }

    private static int HighestLevel(List<LeveledListItem> entries)
    {
        int highest = 0;
        foreach (LeveledListItem entry in entries) highest = int.Max(highest, entry.Level);
        return highest;
    }
}
