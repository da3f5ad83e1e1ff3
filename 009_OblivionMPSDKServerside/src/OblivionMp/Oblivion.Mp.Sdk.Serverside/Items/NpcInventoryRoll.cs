using System;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using Microsoft.Extensions.Logging;
using OblivionMp.Sdk.Serverside.Spawners;

namespace OblivionMp.Sdk.Serverside.Items;

/// <summary>
/// Fills an NPC's inventory from its template, rolling leveled lists at the
/// visitor's level, and marks the inventory as server seeded.
/// </summary>
internal sealed class NpcInventoryRoll(LeveledListRoll lists, Inventories inventories, IEntities entities, ILogger logger)
{
    private const int MinNpcLevel = 1;
    /// <summary>
    /// The level rolled at when the visitor has no character.
    /// </summary>
    private const int UnknownVisitorLevel = 1;

    public void Roll(FormId baseId, PlayerId visitor, Equipment into)
    {
        if (!entities.TryLookup<MainCharacter, PlayerId>(visitor, out var character))
        {
            logger.LogWarning("Npc base {BaseId:X8}: visitor {Visitor} has no character, rolling at level {Level}", baseId.Value, visitor, UnknownVisitorLevel);
            Roll(baseId, UnknownVisitorLevel, into);
            return;
        }

        Roll(baseId, (int)character.Level, into);
    }

    public void Roll(FormId baseId, int playerLevel, Equipment into)
    {
        if (!TryFindTemplate(baseId, out var template))
        {
            logger.LogWarning("Npc base {BaseId:X8} has no template, its inventory is not rolled", baseId.Value);
            return;
        }

        var npcLevel = NpcLevel(template.Level, template.PcLevelOffset, template.CalcMin, template.CalcMax, playerLevel);
        var listLevel = RollLevel(playerLevel, npcLevel);

        for (var i = 0; i < template.ItemsCount; i++)
        {
            var item = template.GetItems(i);
            var count = Math.Abs(item.Count);

            if (item.Kind != FormType.LeveledItem)
            {
                inventories.Add(into, new InventoryEntry(item.Form, count));
                continue;
            }

            var drop = lists.Roll(item.Form, listLevel, count);

            foreach (var missing in drop.MissingLists)
                logger.LogError("Npc base {BaseId:X8}: leveled list {ListId:X8} is unknown, it rolls nothing", baseId.Value, missing.Value);

            foreach (var creature in drop.Creatures)
                logger.LogError("Npc base {BaseId:X8}: leveled list {ListId:X8} rolled creature {Form:X8}, it is dropped", baseId.Value, item.Form.Value, creature.Form.Value);

            foreach (var rolled in drop.Items)
                inventories.Add(into, new InventoryEntry(rolled.Form, rolled.Count));
        }

        if (into.ItemsCount > 0)
            into.IsServerSeeded = true;
    }

    /// <summary>
    /// Without the player level offset the level is the template's. With it,
    /// the player's level plus the template's level, raised to Calc Min and
    /// lowered to Calc Max where they are set, and never below 1.
    /// </summary>
    public static int NpcLevel(int level, bool pcLevelOffset, ushort calcMin, ushort calcMax, int playerLevel)
    {
        if (!pcLevelOffset) return level;

        var scaled = playerLevel + level;
        if (calcMin != 0 && scaled < calcMin) return calcMin;
        if (calcMax != 0 && scaled > calcMax) return calcMax;
        return Math.Max(scaled, MinNpcLevel);
    }

    /// <summary>
    /// The level leveled lists are rolled at: the lower of the player's and
    /// the NPC's level.
    /// </summary>
    public static int RollLevel(int playerLevel, int npcLevel) => Math.Min(playerLevel, npcLevel);

    private bool TryFindTemplate(FormId baseId, out NpcTemplate template)
    {
        foreach (var candidate in entities.Query<NpcTemplate>())
        {
            if (candidate.Id != baseId) continue;

            template = candidate.Keep();
            return true;
        }

        template = default;
        return false;
    }
}
