using Microsoft.Extensions.Logging;
using OblivionMp.Sdk.Common.Archetypes;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using OblivionMp.Sdk.Serverside.Archetypes;
using OblivionMp.Sdk.Serverside.Spawners;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;

namespace OblivionMp.Sdk.Serverside.Items;

// Fills a container from its template. Leveled lists roll at the visitor's level, raised by
// the visitor's Mercantile in a merchant's container, clamped to 1..32767.
//
// An item entry rolls as-is; a leveled list entry rolls to the item or items its list produced.
// An unknown list rolls nothing, and a rolled creature is dropped for want of a live actor.
//
// Stateless, so shared.
public sealed class ContainerRoll
{
    private const int RollLevelMax = 32767;

    // The level rolled for a visitor without a character.
    private const int UnknownVisitorLevel = 1;

    // Mercantile tiers and the level each adds to a merchant's rolls.
    private const int ApprenticeSkillMin = 25;
    private const int JourneymanSkillMin = 50;
    private const int MasterSkillMin = 100;
    private const int NoLevelOffset = 0;
    private const int ApprenticeLevelOffset = 2;
    private const int JourneymanLevelOffset = 4;
    private const int MasterLevelOffset = 6;

    private readonly LeveledListRoll _lists;
    private readonly Inventories _inventories;
    private readonly IEntities _entities;
    private readonly ILogger _logger;

    public ContainerRoll(LeveledListRoll lists, Inventories inventories, IEntities entities,
        ILogger logger)
    {
        _lists = lists;
        _inventories = inventories;
        _entities = entities;
        _logger = logger;
    }

    // Rolls a template into `into` at `visitor`'s roll level.
    public void Roll(ContainerTemplate containerTemplate, PlayerId visitor, ContainerItems into) =>
        Roll(containerTemplate, RollLevel(containerTemplate, visitor), into);

    // Rolls a template into `into` at a given level.
    public void Roll(ContainerTemplate containerTemplate, int level, ContainerItems into)
    {
        for (var i = 0; i < containerTemplate.ItemsCount; i++)
        {
            var entry = containerTemplate.GetItems(i);
            var count = Math.Abs(entry.Count);

            if (entry.Kind != FormType.Lvli)
            {
                _inventories.Add(into, new InventoryEntry(entry.Form, count));
                continue;
            }

            var result = _lists.Roll(entry.Form, level, count);

            foreach (var missingList in result.MissingLists)
                _logger.LogError("Container {RefId:X}: leveled list {ListId:X8} is unknown, it rolls nothing",
                    containerTemplate.RefId, missingList.Value);

            foreach (var creature in result.Creatures)
                _logger.LogError("Container {RefId:X}: leveled list {ListId:X8} rolled creature {Form:X8}, it is dropped",
                    containerTemplate.RefId, entry.Form.Value, creature.Form.Value);

            foreach (var rolled in result.Items)
                _inventories.Add(into, new InventoryEntry(rolled.Form, rolled.Count));
        }
    }

    // The level a merchant's container rolls above its visitor, by the visitor's Mercantile.
    // A tier applies at or above its minimum.
    public static int MercantileLevelOffset(int mercantile)
    {
        if (mercantile >= MasterSkillMin)
            return MasterLevelOffset;
        if (mercantile >= JourneymanSkillMin)
            return JourneymanLevelOffset;
        if (mercantile >= ApprenticeSkillMin)
            return ApprenticeLevelOffset;
        return NoLevelOffset;
    }

    private int RollLevel(ContainerTemplate containerTemplate, PlayerId visitor)
    {
        MainCharacter character = default;
        if (!_entities.TryLookup<MainCharacter, PlayerId>(visitor, ref character))
        {
            _logger.LogWarning("Container {RefId:X}: visitor {Visitor} has no character, rolling at level {Level}",
                containerTemplate.RefId, visitor, UnknownVisitorLevel);
            return UnknownVisitorLevel;
        }

        var level = character.Level;

        if (containerTemplate.IsOwnedByMerchant)
        {
            var mercantileSkill = (byte)AttributeSkillMaj.Mercantile;
            if (character.ContainsSkillAttributeKey(ref mercantileSkill))
            {
                mercantileSkill = (byte)AttributeSkillMaj.Mercantile;
                level += MercantileLevelOffset(character.GetSkillAttribute(ref mercantileSkill));
            }
        }

        return Math.Clamp(level, 1, RollLevelMax);
    }
}
