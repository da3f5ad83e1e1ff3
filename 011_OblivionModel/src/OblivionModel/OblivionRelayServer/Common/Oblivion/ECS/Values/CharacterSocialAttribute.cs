/*
 * Byte codes for social attributes starting at 33. Confidence, Energy and Responsibility take 34
 * to 36 implicitly, and MAX_VALUE follows Infamy as 40.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum CharacterSocialAttribute : byte
{
    Aggression = 33,
    Confidence,
    Energy,
    Responsibility,
    Bounty  = 37,
    Fame    = 38,
    Infamy  = 39,
    MAX_VALUE
}
