/*
 * Declares part of the networked EnchantedItemFormComponent struct and nests inside it a separate
 * ECS component, ChangeComponent, which holds one uint per named property, from ItemFormType
 * through Effects. ChangeComponent is a Friflo IComponent, so it is added to an entity on its own,
 * apart from the outer struct, and every field starts at zero when default-constructed.
 */
using System.ComponentModel;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components
{
    [DeriveINetworkedComponent(SerializableMode.DeserializeRaw | SerializableMode.DataPortion | SerializableMode.Ownership, false)]
    [NativeComponent(false, false)]
    public partial struct EnchantedItemFormComponent : IOwnershipBased
    {
        /// <summary>
        /// EditorBrowsable(Never) hides this nested type from IDE completion lists. ComponentKey
        /// gives it a fixed string key, so serialized entity data refers to that key rather than
        /// the type name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [ComponentKey("EnchantedItemFormComponent.ChangeComponent")]
        public struct ChangeComponent : Friflo.Engine.ECS.IComponent
        {
            /// <summary>
            /// Each field is a plain uint with no logic here and is paired with one property only
            /// by its name prefix.
            /// </summary>
            public uint ItemFormTypeLastChanged;
            public uint NameLastChanged;
            public uint MaxChargeLastChanged;
            public uint ValueLastChanged;
            public uint WeightLastChanged;
            public uint ScriptFormIdLastChanged;
            public uint HealthLastChanged;
            public uint AttackDamageLastChanged;
            public uint ArmorRatingLastChanged;
            public uint WeaponTypeLastChanged;
            public uint WeaponSpeedLastChanged;
            public uint WeaponReachLastChanged;
            public uint WeaponFlagsLastChanged;
            public uint ModelPathLastChanged;
            public uint ModelBoundLastChanged;
            public uint IconPathLastChanged;
            public uint BipedSlotsLastChanged;
            public uint BipedFlagsLastChanged;
            public uint MaleBipedModelPathLastChanged;
            public uint MaleBipedModelBoundLastChanged;
            public uint FemaleBipedModelPathLastChanged;
            public uint FemaleBipedModelBoundLastChanged;
            public uint MaleGroundModelPathLastChanged;
            public uint MaleGroundModelBoundLastChanged;
            public uint FemaleGroundModelPathLastChanged;
            public uint FemaleGroundModelBoundLastChanged;
            public uint MaleIconPathLastChanged;
            public uint FemaleIconPathLastChanged;
            public uint BlueprintClassPathLastChanged;
            public uint BodyPartActorClassPathLastChanged;
            public uint EnchantmentTypeLastChanged;
            public uint EnchantmentChargeLastChanged;
            public uint EnchantmentCostLastChanged;
            public uint EnchantmentFlagsLastChanged;
            /// <summary>
            /// Effects is the last entry, and as a C# struct this type keeps sequential layout in
            /// declaration order.
            /// </summary>
            public uint EffectsLastChanged;
        }
    }
}
