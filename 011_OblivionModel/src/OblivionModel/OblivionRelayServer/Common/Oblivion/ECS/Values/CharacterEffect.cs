/*
 * Byte codes for character effects, starting at 41, with 46 to 49 unassigned. MAX_VALUE, 72, is
 * one past ResistWaterDamage, so every valid code is below it.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum CharacterEffect : byte
{
    NightEyeBonus        = 41,
    AttackBonus          = 42,
    DefendBonus          = 43,
    CastingPenalty       = 44,
    Blindness            = 45,

    /// <summary>
    /// Codes from 50 up to 71 run without gaps.
    /// </summary>
    Confusion            = 50,
    DetectRange          = 51,
    AbsorbChance         = 52,
    ReflectChance        = 53,
    SwimSpeedMult        = 54,
    WaterBreathing       = 55,
    WaterWalking         = 56,
    StuntedMagicka       = 57,
    DetectLifeRange      = 58,
    ReflectDamage        = 59,
    Telekinesis          = 60,
    ResistFire           = 61,
    ResistFrost          = 62,
    ResistDisease        = 63,
    ResistMagic          = 64,
    ResistNormalWeapons  = 65,
    ResistParalysis      = 66,
    ResistPoison         = 67,
    ResistShock          = 68,
    Vampirism            = 69,
    Darkness             = 70,
    ResistWaterDamage    = 71,
    MAX_VALUE            = 72
}
