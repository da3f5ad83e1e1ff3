using System;
using System.Collections.Generic;
using System.Linq;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Serverside.Archetypes;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Sdk.Serverside.Spawners;

/// <summary>
/// A rolled creature: a creature or NPC form and how many of it the roll produced.
/// </summary>
public readonly record struct RolledCreature(FormId Form, int Count);

/// <summary>
/// A rolled item: an inventory object and how many of it the roll produced.
/// </summary>
public readonly record struct RolledItem(FormId Form, int Count);

/// <summary>
/// A list's own rules, decoded: what <c>TESLeveledList::CalcAllLevels</c> and
/// <c>CalcEachCount</c> require of a pick.
/// </summary>
internal readonly record struct LeveledListRules(byte ChanceNone, bool CalcAllLevels, bool CalcEachCount);

/// <summary>
/// What one roll produced, already flattened down through every nested list it selected.
/// </summary>
public sealed class LeveledListRollResult
{
    /// <summary>Every rolled creature and NPC, in the order the lists produced them.</summary>
    public List<RolledCreature> Creatures { get; } = new();
    /// <summary>Every rolled item, already settled, so the caller never has to interpret a kind again.</summary>
    public List<RolledItem> Items { get; } = new();
    /// <summary>A nested list the roll reaches but finds no definition for.</summary>
    public List<FormId> MissingLists { get; } = new();
}

/// <summary>
/// Rolls leveled list templates the same way the game engine does, applying the list's own rules
/// (chance none, calc all levels, calc each count) rather than treating list membership as a roll of
/// its own.
/// </summary>
public sealed class LeveledListRoll
{
    private readonly IEntities _entities;
    private readonly Random _random;
    private readonly int _levelDifferenceMax;

    /// <summary>
    /// The default for how many levels below the rolled level a pick may sit at.
    /// </summary>
    public const int EngineLevelDifferenceMax = 8;

    public LeveledListRoll(IEntities entities, Random random, int levelDifferenceMax)
    {
        _entities = entities;
        _random = random;
        _levelDifferenceMax = levelDifferenceMax;
    }

    /// <summary>
    /// Rolls a list at the given level for the given count. A list id this server has no
    /// definition for fills nothing in and is reported in <see cref="LeveledListRollResult.MissingLists"/>.
    /// </summary>
    public LeveledListRollResult Roll(FormId listId, int level, int count)
    {
        LeveledListRollResult result = new();
        LeveledListTemplate template = FindList(listId);
        if (!template.IsValid)
            result.MissingLists.Add(listId);
        else
            RollList(template, level, count, result);
        return result;
    }

    /// <summary>
    /// Runs TESLeveledList::PickOne over the entries under a list's own rules.
    /// </summary>
    /// <param name="list">The list's own rules, read from its definition.</param>
    /// <param name="entries">The list's entries, ascending by level.</param>
    /// <param name="level">The level the list is rolled at - the spawning reference's level.</param>
    /// <param name="count">How many picks to make when the list rolls each count separately.</param>
    /// <param name="random">The roll itself, so a caller can make the outcome reproducible.</param>
    /// <param name="levelDifferenceMax">The most levels below <paramref name="level"/> a pick may sit at.</param>
    /// <returns>The picked entries, in the order they were picked.</returns>
    internal static List<LeveledListItem> Pick(in LeveledListRules list, List<LeveledListItem> entries, int level,
        int count, Random random, int levelDifferenceMax)
    {
        List<LeveledListItem> picked = new();
        int used = list.CalcAllLevels ? Math.Min(level, HighestLevel(entries)) : level;
        int picks = list.CalcEachCount ? count : 1;
        for (int pick = 0; pick < picks; pick++)
            if (TryPickOne(in list, entries, used, random, levelDifferenceMax, out LeveledListItem item))
                picked.Add(item);
        return picked;
    }

    private void RollList(LeveledListTemplate template, int level, int count, LeveledListRollResult result)
    {
        LeveledListRules rules =
            new(template.ChanceNone, template.CalcAllLevels, template.CalcEachCount);
        List<LeveledListItem> entries = EntriesOf(template);
        int creaturesAtEntry = result.Creatures.Count;
        int itemsAtEntry = result.Items.Count;

        foreach (LeveledListItem item in Pick(in rules, entries, level, count, _random, _levelDifferenceMax))
        {
            switch (item.Kind)
            {
                case FormType.Leveled_Creature or FormType.Leveled_Item:
                {
                    LeveledListTemplate nested = FindList(item.Form);
                    if (!nested.IsValid) result.MissingLists.Add(item.Form);
                    else RollList(nested, level, item.Count, result);
                    break;
                }
                case FormType.NonPlayableCharacter or FormType.Creature:
                    result.Creatures.Add(new RolledCreature(item.Form, item.Count));
                    break;
                case FormType.Clothing or FormType.Armor or FormType.Weapon or FormType.Ammo or FormType.Book or FormType.Apparatus or FormType.IngredientItem
                    or FormType.Miscellaneous or FormType.Key or FormType.AlchemyItem or FormType.Light or FormType.Soulgem or FormType.SigilStone:
                    result.Items.Add(new RolledItem(item.Form, item.Count));
                    break;
                default:
                    throw new ArgumentOutOfRangeException("entry", item.Kind,
                        "A leveled list entry is a creature, an NPC, an item or a nested list.");
            }
        }

        if (rules.CalcEachCount)
            return;
        for (int i = creaturesAtEntry; i < result.Creatures.Count; i++)
            result.Creatures[i] = result.Creatures[i] with { Count = result.Creatures[i].Count * count };
        for (int i = itemsAtEntry; i < result.Items.Count; i++)
            result.Items[i] = result.Items[i] with { Count = result.Items[i].Count * count };
    }

    private LeveledListTemplate FindList(FormId id)
    {
        LeveledListTemplate found = default;
        foreach (LeveledListTemplate template in _entities.Query<LeveledListTemplate>())
            if (template.Id == id)
                found = template.Keep();
        return found;
    }

    private static List<LeveledListItem> EntriesOf(LeveledListTemplate template)
    {
        List<LeveledListItem> entries = new(template.EntriesCount);
        for (int i = 0; i < template.EntriesCount; i++)
            entries.Add(template.GetEntries(i));
        // Entries are walked in ascending order of level.
        return entries.OrderBy(entry => entry.Level).ToList();
    }

    /// <summary>
    /// Runs TESLeveledList::PickOne over one list's own entries, following its rules exactly.
    /// </summary>
    /// <remarks>
    /// The walk stops at the first entry above the rolled level and keeps the run of entries at the
    /// latest level; once a run starts at or above the minimum eligible level, every later entry joins
    /// it. The run is then picked uniformly, regardless of each entry's count.
    /// </remarks>
    private static bool TryPickOne(in LeveledListRules list, List<LeveledListItem> entries, int used,
        Random random, int levelDifferenceMax, out LeveledListItem picked)
    {
        picked = default;
        if (list.ChanceNone != 0 && random.Next(100) < list.ChanceNone)
            return false;

        int min = MinEligibleLevel(in list, used, levelDifferenceMax);
        int run = -1;
        int runLevel = 0;
        int runCount = 0;
        bool runReachesTop = false;
        for (int i = 0; i < entries.Count; i++)
        {
            int level = entries[i].Level;
            if (level > used)
                break;
            if (level <= runLevel || (runLevel != 0 && runReachesTop))
                runCount++;
            else
            {
                if (level >= min)
                    runReachesTop = true;
                run = i;
                runLevel = level;
                runCount = 1;
            }
        }
        if (run < 0)
            return false;
        picked = entries[run + random.Next(runCount)];
        return true;
    }

    private static int MinEligibleLevel(in LeveledListRules list, int used, int levelDifferenceMax)
    {
        if (!list.CalcAllLevels)
            return used;
        return levelDifferenceMax == 0 ? int.MinValue : used - levelDifferenceMax;
    }

    private static int HighestLevel(List<LeveledListItem> entries)
    {
        int highest = 0;
        foreach (LeveledListItem entry in entries)
            highest = Math.Max(highest, entry.Level);
        return highest;
    }
}
