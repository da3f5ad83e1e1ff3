/*
 * Fills a container's items from a container template, rolling any leveled lists at a level tied
 * to the visitor. The visitor overload works out that level in RollLevel: the visitor character's
 * level, raised by a Mercantile offset when the container is owned by a merchant, and clamped to
 * 1..32767. It then hands off to the level overload. That overload walks every template entry:
 * plain entries are added directly, and leveled-list entries go through LeveledListRoll, which
 * adds the rolled items. A visitor with no character rolls at level 1.
 */
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Spawners;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.Items;

/// <summary>Roll a container template's items into a container, its leveled lists at the visitor's level.</summary>
public sealed class ContainerRoll(LeveledListRoll lists, Inventories inventories, IEntities entities, ILogger logger)
{
    /// <summary>
    /// Upper bound of the clamp in RollLevel; UnknownVisitorLevel also serves as its lower bound.
    /// </summary>
    private const int RollLevelMax = 32767;
    private const int UnknownVisitorLevel = 1;

    private const int ApprenticeSkillMin = 25;
    private const int JourneymanSkillMin = 50;
    private const int MasterSkillMin = 100;

    private const int NoLevelOffset = 0;
    private const int ApprenticeLevelOffset = 2;
    private const int JourneymanLevelOffset = 4;
    private const int MasterLevelOffset = 6;

    /// <summary>Rolls at the visitor's level, raised by the visitor's Mercantile skill in a merchant's container.</summary>
    public void Roll(ContainerTemplate containerTemplate, PlayerId visitor, ContainerItems into)
    {
        Roll(containerTemplate, RollLevel(containerTemplate, visitor), into);
    }

    public void Roll(ContainerTemplate containerTemplate, int level, ContainerItems into)
    {
        for (int n = 0; n < containerTemplate.ItemsCount; n++)
        {
            BaseContainerItem item = containerTemplate.GetItems(n);
            // The absolute value is used, so an entry with count -3 adds or rolls 3.
            int count = int.Abs(item.Count);

            // A direct entry is added as is, only list entries go through a roll.
            if (item.Kind != FormType.LeveledItem)
            {
                inventories.Add(into, new(item.Form, count, 0));
                continue;
            }

            // The entry's count is passed to the list roll, so one entry can produce several
            // rolled items.
            LeveledListRollResult rolled = lists.Roll(item.Form, level, count);

            // Errors, so a missing list is fixed in the LVLI rather than being silently replaced with an empty container.
            foreach (FormId missing in rolled.MissingLists)
            {
                logger.LogError("Container {RefId:X}: leveled list {ListId:X8} is unknown, it rolls nothing", containerTemplate.RefId, missing.Value);
            }

            // Also an authoring error, LVLI entries are items.
            foreach (RolledCreature creature in rolled.Creatures)
            {
                logger.LogError("Container {RefId:X}: leveled list {ListId:X8} rolled creature {Form:X8}, it is dropped", containerTemplate.RefId, item.Form.Value, creature.Form.Value);
            }

            // Only rolled items reach the container; missing lists and creatures were only logged
            // above.
            foreach (RolledItem rolledItem in rolled.Items)
            {
                inventories.Add(into, new(rolledItem.Form, rolledItem.Count, 0));
            }
        }
    }

    /// <summary>
    /// Arms are tested from the highest threshold down, so a skill of 100 yields 6 rather than
    /// matching the Apprentice arm. Mercantile 60 gives 4, 30 gives 2, and 24 gives 0.
    /// </summary>
    public static int MercantileLevelOffset(int mercantile) => mercantile switch
    {
        >= MasterSkillMin => MasterLevelOffset,
        >= JourneymanSkillMin => JourneymanLevelOffset,
        >= ApprenticeSkillMin => ApprenticeLevelOffset,
        _ => NoLevelOffset,
    };

    private int RollLevel(ContainerTemplate containerTemplate, PlayerId visitor)
    {
        if (!entities.TryLookup(visitor, out MainCharacter visitorCharacter))
        {
            logger.LogWarning("Container {RefId:X}: visitor {Visitor} has no character, rolling at level {Level}", containerTemplate.RefId, visitor, UnknownVisitorLevel);
            return UnknownVisitorLevel;
        }

        int level = visitorCharacter.Level;

        if (containerTemplate.IsOwnedByMerchant)
        {
            const byte mercantile = (byte)CharacterAttribute.Mercantile;
            // A character without the Mercantile skill key gets no offset and rolls at its plain
            // level.
            if (visitorCharacter.ContainsSkillAttributeKey(mercantile))
            {
                // Level 10 with Mercantile 75 rolls at 10 + 4 = 14.
                level += MercantileLevelOffset((int)visitorCharacter.GetSkillAttribute(mercantile));
            }
        }

        // A level of 0 or below becomes 1, so the roll level never falls under the unknown-visitor
        // level.
        return int.Clamp(level, UnknownVisitorLevel, RollLevelMax);
    }
}
