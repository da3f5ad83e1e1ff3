using System;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Spawners;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.Items;

/// Rolls an NPC's own inventory from the template of its base. Nothing here
/// spawns the NPC itself.
internal sealed class NpcInventoryRoll
{
    /// Hard floor the engine applies, a character is never below level 1.
    private const int MinNpcLevel = 1;

    /// The player's level when nothing is known about them yet.
    private const int UnknownVisitorLevel = 1;

    private readonly LeveledListRoll _lists;
    private readonly Inventories _inventories;
    private readonly IEntities _entities;
    private readonly ILogger _logger;

    public NpcInventoryRoll(LeveledListRoll lists, Inventories inventories, IEntities entities,
        ILogger logger)
    {
        _lists = lists;
        _inventories = inventories;
        _entities = entities;
        _logger = logger;
    }

    /// Rolls the NPC base's own inventory into server storage, at the player's
    /// own level.
    public void Roll(FormId baseId, PlayerId visitor, Equipment into)
    {
        MainCharacter character = default;
        // A visitor with no character still gets a roll, at level 1, instead of the roll being
        // skipped.
        if (!_entities.TryLookup<MainCharacter, PlayerId>(visitor, ref character))
        {
            _logger.LogWarning("Npc base {BaseId:X8}: visitor {Visitor} has no character, rolling at level {Level}",
                baseId.Value, visitor, UnknownVisitorLevel);
            Roll(baseId, UnknownVisitorLevel, into);
            return;
        }

        Roll(baseId, character.Level, into);
    }

    /// Rolls the NPC base's own inventory into the given store: its items, and
    /// every leveled list those entries point to, rolled at the lower of the
    /// player's and the NPC's level.
    public void Roll(FormId baseId, int playerLevel, Equipment into)
    {
        if (!TryFindTemplate(baseId, out var template))
        {
            _logger.LogWarning("Npc base {BaseId:X8} has no template, its inventory is not rolled",
                baseId.Value);
            return;
        }

        // For example, a base level of -2 with the offset, player level 10 and a range of 5 to 20
        // gives 8, and the lists then roll at min(10, 8) = 8.
        var npcLevel = NpcLevel(template.Level, template.PcLevelOffset, template.CalcMin, template.CalcMax, playerLevel);
        var list = RollLevel(playerLevel, npcLevel);

        for (var index = 0; index < template.ItemsCount; index++)
        {
            var entry = template.GetItems(index);
            // A negative count in the template is taken as its magnitude.
            var count = Math.Abs(entry.Count);
            if (entry.Kind != FormType.LeveledItem)
            {
                // Plain items go straight in, and only leveled items go through the lists.
                _inventories.Add(into, new InventoryEntry(entry.Form, count, 0));
                continue;
            }

            // The count is handed to the list roll, so each rolled item arrives with its own
            // count.
            var result = _lists.Roll(entry.Form, list, count);

            foreach (var missing in result.MissingLists)
            {
                _logger.LogError("Npc base {BaseId:X8}: leveled list {ListId:X8} is unknown, it rolls nothing",
                    baseId.Value, missing.Value);
            }
            // A creature cannot be carried, so it is logged and left out of the inventory.
            foreach (var rolled in result.Creatures)
            {
                _logger.LogError("Npc base {BaseId:X8}: leveled list {ListId:X8} rolled creature {Form:X8}, it is dropped",
                    baseId.Value, entry.Form.Value, rolled.Form.Value);
            }
            foreach (var item in result.Items)
            {
                _inventories.Add(into, new InventoryEntry(item.Form, item.Count, 0));
            }
        }

        // This checks the whole store, so items already in it count as well, and a roll that adds
        // nothing to an empty store leaves the flag unchanged.
        if (into.ItemsCount > 0)
        {
            // The inventory now holds what was rolled for it.
            into.IsServerSeeded = true;
        }
    }

    /// An NPC's level as the engine settles it on spawn. Offset by the
    /// visitor's own level when the base says so, then clamped to its range
    /// and never below level 1.
    public static int NpcLevel(int level, bool pcLevelOffset, ushort calcMin, ushort calcMax, int playerLevel)
    {
        // Without the offset flag the base level is returned as it is, with no clamping and no
        // floor of 1.
        if (!pcLevelOffset)
        {
            return level;
        }

        var offset = playerLevel + level;
        // A calcMin or calcMax of 0 leaves that side unbounded.
        if (calcMin != 0 && offset < calcMin)
        {
            return calcMin;
        }
        if (calcMax != 0 && offset > calcMax)
        {
            return calcMax;
        }

        // For example, player level 1 with a base level of -5 and no bounds gives -4, which
        // becomes 1.
        return Math.Max(offset, MinNpcLevel);
    }

    /// The level an NPC's own lists roll at: the lower of the player's and
    /// the NPC's.
    public static int RollLevel(int playerLevel, int npcLevel) => Math.Min(playerLevel, npcLevel);

    private bool TryFindTemplate(FormId baseId, out NpcTemplate template)
    {
        foreach (var entity in _entities.Query<NpcTemplate>())
        {
            // The first template with this id wins.
            if (entity.Id == baseId)
            {
                template = entity.Keep();
                return true;
            }
        }

        template = default;
        return false;
    }
}
