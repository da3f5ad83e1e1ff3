/*
 * Int-backed magic effect range: Self 0, Touch 1, Target 2.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum MagicEffectRange
{
    Self,
    Touch,
    Target
}
