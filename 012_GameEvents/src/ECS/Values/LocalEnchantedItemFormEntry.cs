/*
 * Plain data record for one local enchanted item form: item stats such as value, weight, health,
 * weapon, armor, biped slots and model bounds, then enchantment type, charge, cost and flags, and
 * eleven fixed-size strings for the name and asset paths.
 */
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;

namespace OblivionMpCSharpMod.ECS.Values;

internal struct LocalEnchantedItemFormEntry
{
    public uint LocalFormId;
    public byte ItemFormType;
    public byte BipedFlags;
    /// <summary>
    /// MaxCharge is a 16-bit value, while EnchantmentCharge below is a 32-bit int.
    /// </summary>
    public ushort MaxCharge;
    public int Value;
    public float Weight;
    public uint ScriptFormId;
    public uint Health;
    public ushort AttackDamage;
    public ushort ArmorRating;
    public uint WeaponType;
    public float WeaponSpeed;
    public float WeaponReach;
    public uint WeaponFlags;
    public float ModelBound;
    public ushort BipedSlots;
    public float MaleBipedModelBound;
    public float FemaleBipedModelBound;
    public float MaleGroundModelBound;
    public float FemaleGroundModelBound;
    public EnchantmentType EnchantmentType;
    public int EnchantmentCharge;
    public int EnchantmentCost;
    public byte EnchantmentFlags;
    /// <summary>
    /// EffectStart and EffectCount form a start index and count pair, the same pair the alchemy and
    /// spell entries carry.
    /// </summary>
    public int EffectStart;
    public int EffectCount;

    public NativeString256 Name;
    public NativeString256 ModelPath;
    public NativeString256 IconPath;
    public NativeString256 MaleBipedModelPath;
    public NativeString256 FemaleBipedModelPath;
    public NativeString256 MaleGroundModelPath;
    public NativeString256 FemaleGroundModelPath;
    public NativeString256 MaleIconPath;
    public NativeString256 FemaleIconPath;
    public NativeString256 BlueprintClassPath;
    public NativeString256 BodyPartActorClassPath;
}
