/*
 * Byte-sized difficulty tier, with Unset at 0 and Novice 1 through Master 6.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum DifficultyTier : byte
{
    Unset       = 0,
    Novice      = 1,
    Apprentice  = 2,
    Adept       = 3,
    Journeyman  = 4,
    Expert      = 5,
    Master      = 6,
}
