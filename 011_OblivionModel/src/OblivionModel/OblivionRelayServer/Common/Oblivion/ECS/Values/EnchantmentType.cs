/*
 * Int-backed enchantment category numbered 0 to 3: Scroll, Staff, Weapon, Apparel.
 */
namespace BraviLor.Relay.Common.Oblivion.ECS.Values;

public enum EnchantmentType
{
    Scroll,
    Staff,
    Weapon,
    Apparel
}
