using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Native.Container;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Item form data combined with enchantment data for objects that can be both.
/// This component is used when an item can be enchanted or is an enchanted item.
/// </summary>
[DeriveINetworkedComponent(SerializableMode.Buffer | SerializableMode.Read | SerializableMode.Write)]
[NativeComponent]
public partial struct EnchantedItemFormComponent
{
    // Base item form layer
    /// <summary>Oblivion form type code of the underlying item</summary>
    public byte ItemFormType;
    public NativeString256 Name;
    /// <summary>Max charge ticks for readied-effect items</summary>
    public ushort MaxCharge;
    public int Value;
    public float Weight;

    // Equip/use script FormID (0 if absent)
    public uint ScriptFormId;

    // Weapon / armor specific fields
    public uint Health;
    public ushort AttackDamage;
    public ushort ArmorRating;
    public uint WeaponType;
    public float WeaponSpeed;
    public float WeaponReach;
    public uint WeaponFlags;
    public NativeString256 ModelPath;
    public float ModelBound;
    public NativeString256 IconPath;

    // Biped slot information (armor pieces)
    public ushort BipedSlots;
    public byte BipedFlags;
    public NativeString256 MaleBipedModelPath;
    public float MaleBipedModelBound;
    public NativeString256 FemaleBipedModelPath;
    public float FemaleBipedModelBound;
    public NativeString256 MaleGroundModelPath;
    public float MaleGroundModelBound;
    public NativeString256 FemaleGroundModelPath;
    public float FemaleGroundModelBound;

    public NativeString256 MaleIconPath;
    public NativeString256 FemaleIconPath;

    // Runtime class paths resolved from blueprint scripts
    public NativeString256 BlueprintClassPath;     // ClassNode.runtimeClass or ClassNode.baseRuntimeClass for blueprint
    public NativeString256 BodyPartActorClassPath; // ClassNode.runtimeClass or ClassNode.baseRuntimeClass for body part entry

    // Actual enchantment data fields (not extensions)
    public EnchantmentType EnchantmentType;
    public int EnchantmentCharge;
    public int EnchantmentCost;
    public byte EnchantmentFlags;  // AutoCalculate | KnownEffect | Removed
    [StructTypeRegistryIgnore]
    public NativeList<MagicEffectEntry> Effects;
};
