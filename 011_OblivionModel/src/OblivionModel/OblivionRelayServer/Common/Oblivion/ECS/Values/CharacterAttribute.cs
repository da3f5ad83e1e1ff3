/*
 * Byte codes for character attributes 0 to 7 and skills 12 to 32. Values 8 to 11 are not assigned
 * here. MAX_VALUE is 33, one past Speechcraft, which is also the value where
 * CharacterSocialAttribute begins.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum CharacterAttribute : byte
{
    Strength             = 0,
    Intelligence         = 1,
    Willpower            = 2,
    Agility              = 3,
    Speed                = 4,
    Endurance            = 5,
    Personality          = 6,
    Luck                 = 7,

    /// <summary>
    /// Skill codes resume at 12 and run without gaps up to Speechcraft at 32.
    /// </summary>
    Armorer              = 12,
    Athletics            = 13,
    Blade                = 14,
    Block                = 15,
    Blunt                = 16,
    HandToHand           = 17,
    HeavyArmor           = 18,
    Alchemy              = 19,
    Alteration           = 20,
    Conjuration          = 21,
    Destruction          = 22,
    Illusion             = 23,
    Mysticism            = 24,
    Restoration          = 25,
    Acrobatics           = 26,
    LightArmor           = 27,
    Marksman             = 28,
    Mercantile           = 29,
    Security             = 30,
    Sneak                = 31,
    Speechcraft          = 32,
    MAX_VALUE            = 33
}
