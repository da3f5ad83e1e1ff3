/*
 * Int-backed spell kind with ten members numbered 0 to 9, from Spell to LeveledSpell.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum SpellType
{
    Spell,
    Disease,
    Power,
    LesserPower,
    Ability,
    Poison,
    Enchantment,
    Potion,
    Wortcraft,
    LeveledSpell,
}
