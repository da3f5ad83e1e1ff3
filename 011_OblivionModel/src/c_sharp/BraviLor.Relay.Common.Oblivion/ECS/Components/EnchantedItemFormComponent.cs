using System.Runtime.CompilerServices;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.BitWise;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Api.Serialization.MemoryPack;
using BraviLor.Native;
using BraviLor.Native.Container;
using BraviLor.Native.Serialization;
using BraviLor.Native.LowLevel;
using BraviLor.Native.Logging;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent(Writers = SerializableMode.NetSerializable)]
[NativeComponent(false)]
public partial struct EnchantedItemFormComponent : IOwnershipBased
{
    /// <summary>Byte: 0=Armor, 1=Weapon, 2=Misc, 3=Ingredient, 4=Potion (hints which sub-objects are populated)</summary>
    public byte ItemFormType { get; set; }

    /// <summary>Display name</summary>
    public NativeString256 Name { get; set; }

    /// <summary>Maximum charge capacity for chargeable items (e.g., staves)</summary>
    public ushort MaxCharge { get; set; }

    /// <summary>Base gold value</summary>
    public int Value { get; set; }

    /// <summary>Carry weight</summary>
    public float Weight { get; set; }

    /// <summary>Associated ScriptFormId (0 = none)</summary>
    public uint ScriptFormId { get; set; }

    // ===== Armor / Weapon shared stats =====

    /// <summary>Hit points (uint32)</summary>
    public uint Health { get; set; }

    /// <summary>Weapon attack damage or armor base rating</summary>
    public ushort AttackDamage { get; set; }

    /// <summary>Armor rating (used when ItemFormType = Armor)</summary>
    public ushort ArmorRating { get; set; }

    /// <summary>Weapon type enum (used when ItemFormType = Weapon)</summary>
    public uint WeaponType { get; set; }

    /// <summary>Weapon attack speed multiplier</summary>
    public float WeaponSpeed { get; set; }

    /// <summary>Weapon reach</summary>
    public float WeaponReach { get; set; }

    /// <summary>Weapon flags (BitFlags)</summary>
    public uint WeaponFlags { get; set; }

    /// <summary>Default/male world model path</summary>
    public NativeString256 ModelPath { get; set; }

    /// <summary>Bounding box estimate</summary>
    public float ModelBound { get; set; }

    /// <summary>Default icon path</summary>
    public NativeString256 IconPath { get; set; }

    // ===== Biped fields (Armor only) =====

    /// <summary>Biped body slot bitmask</summary>
    public ushort BipedSlots { get; set; }

    /// <summary>Biped flags (BitFlags)</summary>
    public byte BipedFlags { get; set; }

    /// <summary>Male biped model path</summary>
    public NativeString256 MaleBipedModelPath { get; set; }

    /// <summary>Male biped bounding box</summary>
    public float MaleBipedModelBound { get; set; }

    /// <summary>Female biped model path</summary>
    public NativeString256 FemaleBipedModelPath { get; set; }

    /// <summary>Female biped bounding box</summary>
    public float FemaleBipedModelBound { get; set; }

    // ===== Male/Female world model fields =====

    /// <summary>Male ground model path</summary>
    public NativeString256 MaleGroundModelPath { get; set; }

    /// <summary>Male ground model bounding box</summary>
    public float MaleGroundModelBound { get; set; }

    /// <summary>Female ground model path</summary>
    public NativeString256 FemaleGroundModelPath { get; set; }

    /// <summary>Female ground model bounding box</summary>
    public float FemaleGroundModelBound { get; set; }

    /// <summary>Male inventory icon path</summary>
    public NativeString256 MaleIconPath { get; set; }

    /// <summary>Female inventory icon path</summary>
    public NativeString256 FemaleIconPath { get; set; }

    /// <summary>BlueprintClass reference path string (NOT FormId)</summary>
    [TrackApiChanges]
    public NativeString256 BlueprintClassPath { get; set; }

    /// <summary>BodyPartActor class path string (NOT FormId)</summary>
    [TrackApiChanges]
    public NativeString256 BodyPartActorClassPath { get; set; }

    /// <summary>Enchantment type enum</summary>
    [TrackApiChanges]
    public EnchantmentType EnchantmentType { get; set; }

    /// <summary>Current charge</summary>
    [TrackApiChanges]
    public int EnchantmentCharge { get; set; }

    /// <summary>Gold cost</summary>
    [TrackApiChanges]
    public int EnchantmentCost { get; set; }

    /// <summary>Enchantment flags (BitFlags)</summary>
    [TrackApiChanges]
    public byte EnchantmentFlags { get; set; }

    /// <summary>List of magic effect entries (16 DWORDs each; use (effectFormId, skill, attribute) triplet for identification)</summary>
    [TrackApiChanges]
    [ManualNotifyChanged]
    public NativeList<MagicEffectEntry> Effects { get; set; }

}
