/*
 * Byte-sized character sex, Male 0 or Female 1.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum CharacterSex : byte
{
    Male        = 0,
    Female      = 1
}
