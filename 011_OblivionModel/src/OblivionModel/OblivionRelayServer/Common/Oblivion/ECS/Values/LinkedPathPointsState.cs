/*
 * Byte state for linked path points: Untouched 0, Enabled 1, Disabled 2.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum LinkedPathPoints : byte
{
    Untouched = 0,
    Enabled   = 1,
    Disabled  = 2,
}
