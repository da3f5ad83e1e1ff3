#pragma warning disable
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Native.Container;
using System.Runtime.CompilerServices;

#pragma warning restore

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Multiplayer;
using BraviLor.Native;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Api.Serialization;
using static BraviLor.Relay.Common.Oblivion.ECS.Components.EnchantedItemFormComponent.Fields;

public partial struct EnchantedItemFormComponent : IOwnershipBased {
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public static partial class Fields {
        public static readonly Field<EnchantedItemFormComponent, byte> ItemFormType = new Field<EnchantedItemFormComponent, byte>(
            0,
            c => c.ItemFormType,
            (ref EnchantedItemFormComponent c, byte v) => { c.ItemFormType = v; c._dirtyMask |= 1ul; },
            (ref EnchantedItemFormComponent c, byte v) => { c.ItemFormType = v; c._apiMask |= 1ul; },
            c => (c._apiMask & 1ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> Name = new Field<EnchantedItemFormComponent, NativeString256>(
            1,
            c => c.Name,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.Name = v; c._dirtyMask |= 2ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.Name = v; c._apiMask |= 2ul; },
            c => (c._apiMask & 2ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, ushort> MaxCharge = new Field<EnchantedItemFormComponent, ushort>(
            2,
            c => c.MaxCharge,
            (ref EnchantedItemFormComponent c, ushort v) => { c.MaxCharge = v; c._dirtyMask |= 4ul; },
            (ref EnchantedItemFormComponent c, ushort v) => { c.MaxCharge = v; c._apiMask |= 4ul; },
            c => (c._apiMask & 4ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, int> Value = new Field<EnchantedItemFormComponent, int>(
            3,
            c => c.Value,
            (ref EnchantedItemFormComponent c, int v) => { c.Value = v; c._dirtyMask |= 8ul; },
            (ref EnchantedItemFormComponent c, int v) => { c.Value = v; c._apiMask |= 8ul; },
            c => (c._apiMask & 8ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> Weight = new Field<EnchantedItemFormComponent, float>(
            4,
            c => c.Weight,
            (ref EnchantedItemFormComponent c, float v) => { c.Weight = v; c._dirtyMask |= 16ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.Weight = v; c._apiMask |= 16ul; },
            c => (c._apiMask & 16ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, uint> ScriptFormId = new Field<EnchantedItemFormComponent, uint>(
            5,
            c => c.ScriptFormId,
            (ref EnchantedItemFormComponent c, uint v) => { c.ScriptFormId = v; c._dirtyMask |= 32ul; },
            (ref EnchantedItemFormComponent c, uint v) => { c.ScriptFormId = v; c._apiMask |= 32ul; },
            c => (c._apiMask & 32ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, uint> Health = new Field<EnchantedItemFormComponent, uint>(
            6,
            c => c.Health,
            (ref EnchantedItemFormComponent c, uint v) => { c.Health = v; c._dirtyMask |= 64ul; },
            (ref EnchantedItemFormComponent c, uint v) => { c.Health = v; c._apiMask |= 64ul; },
            c => (c._apiMask & 64ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, ushort> AttackDamage = new Field<EnchantedItemFormComponent, ushort>(
            7,
            c => c.AttackDamage,
            (ref EnchantedItemFormComponent c, ushort v) => { c.AttackDamage = v; c._dirtyMask |= 128ul; },
            (ref EnchantedItemFormComponent c, ushort v) => { c.AttackDamage = v; c._apiMask |= 128ul; },
            c => (c._apiMask & 128ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, ushort> ArmorRating = new Field<EnchantedItemFormComponent, ushort>(
            8,
            c => c.ArmorRating,
            (ref EnchantedItemFormComponent c, ushort v) => { c.ArmorRating = v; c._dirtyMask |= 256ul; },
            (ref EnchantedItemFormComponent c, ushort v) => { c.ArmorRating = v; c._apiMask |= 256ul; },
            c => (c._apiMask & 256ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, uint> WeaponType = new Field<EnchantedItemFormComponent, uint>(
            9,
            c => c.WeaponType,
            (ref EnchantedItemFormComponent c, uint v) => { c.WeaponType = v; c._dirtyMask |= 512ul; },
            (ref EnchantedItemFormComponent c, uint v) => { c.WeaponType = v; c._apiMask |= 512ul; },
            c => (c._apiMask & 512ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> WeaponSpeed = new Field<EnchantedItemFormComponent, float>(
            10,
            c => c.WeaponSpeed,
            (ref EnchantedItemFormComponent c, float v) => { c.WeaponSpeed = v; c._dirtyMask |= 1024ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.WeaponSpeed = v; c._apiMask |= 1024ul; },
            c => (c._apiMask & 1024ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> WeaponReach = new Field<EnchantedItemFormComponent, float>(
            11,
            c => c.WeaponReach,
            (ref EnchantedItemFormComponent c, float v) => { c.WeaponReach = v; c._dirtyMask |= 2048ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.WeaponReach = v; c._apiMask |= 2048ul; },
            c => (c._apiMask & 2048ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, uint> WeaponFlags = new Field<EnchantedItemFormComponent, uint>(
            12,
            c => c.WeaponFlags,
            (ref EnchantedItemFormComponent c, uint v) => { c.WeaponFlags = v; c._dirtyMask |= 4096ul; },
            (ref EnchantedItemFormComponent c, uint v) => { c.WeaponFlags = v; c._apiMask |= 4096ul; },
            c => (c._apiMask & 4096ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> ModelPath = new Field<EnchantedItemFormComponent, NativeString256>(
            13,
            c => c.ModelPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.ModelPath = v; c._dirtyMask |= 8192ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.ModelPath = v; c._apiMask |= 8192ul; },
            c => (c._apiMask & 8192ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> ModelBound = new Field<EnchantedItemFormComponent, float>(
            14,
            c => c.ModelBound,
            (ref EnchantedItemFormComponent c, float v) => { c.ModelBound = v; c._dirtyMask |= 16384ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.ModelBound = v; c._apiMask |= 16384ul; },
            c => (c._apiMask & 16384ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> IconPath = new Field<EnchantedItemFormComponent, NativeString256>(
            15,
            c => c.IconPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.IconPath = v; c._dirtyMask |= 32768ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.IconPath = v; c._apiMask |= 32768ul; },
            c => (c._apiMask & 32768ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, ushort> BipedSlots = new Field<EnchantedItemFormComponent, ushort>(
            16,
            c => c.BipedSlots,
            (ref EnchantedItemFormComponent c, ushort v) => { c.BipedSlots = v; c._dirtyMask |= 65536ul; },
            (ref EnchantedItemFormComponent c, ushort v) => { c.BipedSlots = v; c._apiMask |= 65536ul; },
            c => (c._apiMask & 65536ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, byte> BipedFlags = new Field<EnchantedItemFormComponent, byte>(
            17,
            c => c.BipedFlags,
            (ref EnchantedItemFormComponent c, byte v) => { c.BipedFlags = v; c._dirtyMask |= 131072ul; },
            (ref EnchantedItemFormComponent c, byte v) => { c.BipedFlags = v; c._apiMask |= 131072ul; },
            c => (c._apiMask & 131072ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> MaleBipedModelPath = new Field<EnchantedItemFormComponent, NativeString256>(
            18,
            c => c.MaleBipedModelPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.MaleBipedModelPath = v; c._dirtyMask |= 262144ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.MaleBipedModelPath = v; c._apiMask |= 262144ul; },
            c => (c._apiMask & 262144ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> MaleBipedModelBound = new Field<EnchantedItemFormComponent, float>(
            19,
            c => c.MaleBipedModelBound,
            (ref EnchantedItemFormComponent c, float v) => { c.MaleBipedModelBound = v; c._dirtyMask |= 524288ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.MaleBipedModelBound = v; c._apiMask |= 524288ul; },
            c => (c._apiMask & 524288ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> FemaleBipedModelPath = new Field<EnchantedItemFormComponent, NativeString256>(
            20,
            c => c.FemaleBipedModelPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.FemaleBipedModelPath = v; c._dirtyMask |= 1048576ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.FemaleBipedModelPath = v; c._apiMask |= 1048576ul; },
            c => (c._apiMask & 1048576ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> FemaleBipedModelBound = new Field<EnchantedItemFormComponent, float>(
            21,
            c => c.FemaleBipedModelBound,
            (ref EnchantedItemFormComponent c, float v) => { c.FemaleBipedModelBound = v; c._dirtyMask |= 2097152ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.FemaleBipedModelBound = v; c._apiMask |= 2097152ul; },
            c => (c._apiMask & 2097152ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> MaleGroundModelPath = new Field<EnchantedItemFormComponent, NativeString256>(
            22,
            c => c.MaleGroundModelPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.MaleGroundModelPath = v; c._dirtyMask |= 4194304ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.MaleGroundModelPath = v; c._apiMask |= 4194304ul; },
            c => (c._apiMask & 4194304ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> MaleGroundModelBound = new Field<EnchantedItemFormComponent, float>(
            23,
            c => c.MaleGroundModelBound,
            (ref EnchantedItemFormComponent c, float v) => { c.MaleGroundModelBound = v; c._dirtyMask |= 8388608ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.MaleGroundModelBound = v; c._apiMask |= 8388608ul; },
            c => (c._apiMask & 8388608ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> FemaleGroundModelPath = new Field<EnchantedItemFormComponent, NativeString256>(
            24,
            c => c.FemaleGroundModelPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.FemaleGroundModelPath = v; c._dirtyMask |= 16777216ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.FemaleGroundModelPath = v; c._apiMask |= 16777216ul; },
            c => (c._apiMask & 16777216ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, float> FemaleGroundModelBound = new Field<EnchantedItemFormComponent, float>(
            25,
            c => c.FemaleGroundModelBound,
            (ref EnchantedItemFormComponent c, float v) => { c.FemaleGroundModelBound = v; c._dirtyMask |= 33554432ul; },
            (ref EnchantedItemFormComponent c, float v) => { c.FemaleGroundModelBound = v; c._apiMask |= 33554432ul; },
            c => (c._apiMask & 33554432ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> MaleIconPath = new Field<EnchantedItemFormComponent, NativeString256>(
            26,
            c => c.MaleIconPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.MaleIconPath = v; c._dirtyMask |= 67108864ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.MaleIconPath = v; c._apiMask |= 67108864ul; },
            c => (c._apiMask & 67108864ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> FemaleIconPath = new Field<EnchantedItemFormComponent, NativeString256>(
            27,
            c => c.FemaleIconPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.FemaleIconPath = v; c._dirtyMask |= 134217728ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.FemaleIconPath = v; c._apiMask |= 134217728ul; },
            c => (c._apiMask & 134217728ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> BlueprintClassPath = new Field<EnchantedItemFormComponent, NativeString256>(
            28,
            c => c.BlueprintClassPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.BlueprintClassPath = v; c._dirtyMask |= 268435456ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.BlueprintClassPath = v; c._apiMask |= 268435456ul; },
            c => (c._apiMask & 268435456ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeString256> BodyPartActorClassPath = new Field<EnchantedItemFormComponent, NativeString256>(
            29,
            c => c.BodyPartActorClassPath,
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.BodyPartActorClassPath = v; c._dirtyMask |= 536870912ul; },
            (ref EnchantedItemFormComponent c, NativeString256 v) => { c.BodyPartActorClassPath = v; c._apiMask |= 536870912ul; },
            c => (c._apiMask & 536870912ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, EnchantmentType> EnchantmentType = new Field<EnchantedItemFormComponent, EnchantmentType>(
            30,
            c => c.EnchantmentType,
            (ref EnchantedItemFormComponent c, EnchantmentType v) => { c.EnchantmentType = v; c._dirtyMask |= 1073741824ul; },
            (ref EnchantedItemFormComponent c, EnchantmentType v) => { c.EnchantmentType = v; c._apiMask |= 1073741824ul; },
            c => (c._apiMask & 1073741824ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, int> EnchantmentCharge = new Field<EnchantedItemFormComponent, int>(
            31,
            c => c.EnchantmentCharge,
            (ref EnchantedItemFormComponent c, int v) => { c.EnchantmentCharge = v; c._dirtyMask |= 2147483648ul; },
            (ref EnchantedItemFormComponent c, int v) => { c.EnchantmentCharge = v; c._apiMask |= 2147483648ul; },
            c => (c._apiMask & 2147483648ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, int> EnchantmentCost = new Field<EnchantedItemFormComponent, int>(
            32,
            c => c.EnchantmentCost,
            (ref EnchantedItemFormComponent c, int v) => { c.EnchantmentCost = v; c._dirtyMask |= 4294967296ul; },
            (ref EnchantedItemFormComponent c, int v) => { c.EnchantmentCost = v; c._apiMask |= 4294967296ul; },
            c => (c._apiMask & 4294967296ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, byte> EnchantmentFlags = new Field<EnchantedItemFormComponent, byte>(
            33,
            c => c.EnchantmentFlags,
            (ref EnchantedItemFormComponent c, byte v) => { c.EnchantmentFlags = v; c._dirtyMask |= 8589934592ul; },
            (ref EnchantedItemFormComponent c, byte v) => { c.EnchantmentFlags = v; c._apiMask |= 8589934592ul; },
            c => (c._apiMask & 8589934592ul) != 0);

        public static readonly Field<EnchantedItemFormComponent, NativeList<MagicEffectEntry>> Effects = new Field<EnchantedItemFormComponent, NativeList<MagicEffectEntry>>(
            34,
            c => c._effects,
            (ref EnchantedItemFormComponent c, NativeList<MagicEffectEntry> v) => { c._effects = v; c._dirtyMask |= 17179869184ul; },
            (ref EnchantedItemFormComponent c, NativeList<MagicEffectEntry> v) => { c._effects = v; c._apiMask |= 17179869184ul; },
            c => (c._apiMask & 17179869184ul) != 0);
        }
}
