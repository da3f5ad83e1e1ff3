/*
 * Exposes a spell record held by an entity as a typed view: the SpellForm struct keeps only an
 * entity handle and routes every property, effect-list operation and observer registration to
 * SpellFormAccessors, passing that handle along. Scalar fields use get/set pairs, while the effect
 * list gets indexed, whole-list and mutating methods, each mutator tagged with the same Changes
 * key. The nested Field class publishes static descriptors that pair component field identifiers
 * with this archetype, so other code can refer to single fields or the whole shape. Observer
 * registration and query membership both use SpellFormAccessors.Components as the key for this
 * archetype.
 */
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes.Generated;

namespace OblivionMP.SDK.Common.Archetypes
{
    /// <summary>
    /// These attributes declare ownership-based replication, bind the archetype to
    /// SpellFormComponent explicitly and name Effects as its collection member.
    /// </summary>
    [Archetype(Replication = Replication.OwnershipBased)]
    [ExplicitComponent(typeof(SpellFormComponent))]
    [ExplicitCollection("Effects")]
    public readonly struct SpellForm : IArchetype, IArchetypeQueryable, IEntityShape
    {
        /// <summary>
        /// The only instance state; because both field and struct are readonly, a copy of a
        /// SpellForm carries the same handle, and only the constructor or the init accessor below
        /// can assign it.
        /// </summary>
        private readonly EntityHandle _handle;
        /// <summary>
        /// Magicka cost.
        /// </summary>
        public uint MagickaCost
        {
            // Both accessors pass the handle with in, so the handle is passed by reference instead
            // of being copied for each call.
            get => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.GetMagickaCost(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.SetMagickaCost(in _handle, value);
        }
        /// <summary>
        /// Spell type (Spell / Disease / Power / etc.).
        /// </summary>
        public global::BraviLor.Relay.Common.Oblivion.ECS.Values.SpellType SpellType
        {
            get => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.GetSpellType(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.SetSpellType(in _handle, value);
        }
        /// <summary>
        /// Packed flags: AutoCalculate, PCAutoCalculate, ExcludeFromAllStores, RequiresManualCasting, NoExpEffects.
        /// </summary>
        public byte Flags
        {
            get => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.GetFlags(in _handle);
            set => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.SetFlags(in _handle, value);
        }
        /// <summary>
        /// The effects the spell applies.
        /// </summary>
        public NativeList<MagicEffectEntry>.ReadOnly GetEffects() => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.GetEffects(in _handle);

        /// <summary>
        /// Each member that can alter the effect list carries this same Changes key; the reading
        /// members GetEffects, ContainsEffects and EffectsCount carry none.
        /// </summary>
        [Changes("SpellForm.Field.Effects")]
        public void SetEffects(in NativeList<MagicEffectEntry> value) => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.SetEffects(in _handle, in value);

        /// <summary>
        /// This overload returns one entry by position, whereas the parameterless overload returns
        /// a read-only view of the whole list.
        /// </summary>
        public MagicEffectEntry GetEffects(int index) => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.GetEffects(in _handle, index);

        [Changes("SpellForm.Field.Effects")]
        public void SetEffects(int index, in MagicEffectEntry value) => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.SetEffects(in _handle, index, in value);

        public bool ContainsEffects(in MagicEffectEntry value) => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.ContainsEffects(in _handle, in value);

        [Changes("SpellForm.Field.Effects")]
        public void AddEffects(in MagicEffectEntry value) => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.AddEffects(in _handle, in value);

        [Changes("SpellForm.Field.Effects")]
        public void InsertEffects(int index, in MagicEffectEntry value) => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.InsertEffects(in _handle, index, in value);

        [Changes("SpellForm.Field.Effects")]
        public MagicEffectEntry RemoveAtEffects(int index) => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.RemoveAtEffects(in _handle, index);

        [Changes("SpellForm.Field.Effects")]
        public void ClearEffects() => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.ClearEffects(in _handle);

        public int EffectsCount => global::OblivionMP.SDK.Common.Archetypes.SpellFormAccessors.EffectsCount(in _handle);

        /// <summary>
        /// Register a synchronous handler fired each time an instance of this
        /// archetype is created on this peer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveCreated(EntityHandler handler)
        {
            CreateHandlerRegistry.Observe(SpellFormAccessors.Components, handler);
        }

        /// <summary>
        /// Wraps the given handle as is, without checking that the entity holds SpellFormComponent.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public SpellForm(EntityHandle handle) { _handle = handle; }
        /// <summary>
        /// The init accessor lets query code build the struct with an object initializer and assign
        /// the readonly handle field, which C# allows only during initialization.
        /// </summary>
        EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
        EntityHandle IEntityShape.Handle => _handle;
        ComponentSet IArchetypeQueryable.Components => SpellFormAccessors.Components;
        /// <summary>
        /// Returns a copy of the struct; since the handle is its only state, the copy refers to the
        /// same entity.
        /// </summary>
        public SpellForm Keep() => this;

        /// <summary>
        /// Register a synchronous handler fired each time an instance of this
        /// archetype is deleted on this peer.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static void ObserveDeleted(EntityHandler handler)
        {
            // Deletion handlers are keyed by the same component set that ObserveCreated uses for
            // creation handlers.
            DeleteHandlerRegistry.Observe(SpellFormAccessors.Components, handler);
        }

        public static class Field
        {
            /// <summary>
            /// All describes the whole archetype shape built from SpellFormComponent, not a single
            /// field.
            /// </summary>
            public static Shape<global::OblivionMP.SDK.Common.Archetypes.SpellForm> All { get; } = Shape.Of<global::OblivionMP.SDK.Common.Archetypes.SpellForm, SpellFormComponent>();
            public static Value<global::OblivionMP.SDK.Common.Archetypes.SpellForm, uint> MagickaCost { get; } = Value.Of<global::OblivionMP.SDK.Common.Archetypes.SpellForm, SpellFormComponent, uint>(SpellFormComponent.Fields.MagickaCost);
            public static Value<global::OblivionMP.SDK.Common.Archetypes.SpellForm, global::BraviLor.Relay.Common.Oblivion.ECS.Values.SpellType> SpellType { get; } = Value.Of<global::OblivionMP.SDK.Common.Archetypes.SpellForm, SpellFormComponent, global::BraviLor.Relay.Common.Oblivion.ECS.Values.SpellType>(SpellFormComponent.Fields.SpellType);
            public static Value<global::OblivionMP.SDK.Common.Archetypes.SpellForm, byte> Flags { get; } = Value.Of<global::OblivionMP.SDK.Common.Archetypes.SpellForm, SpellFormComponent, byte>(SpellFormComponent.Fields.Flags);
            /// <summary>
            /// Unlike the scalar descriptors, this one also takes a factory that builds a
            /// SpellFormEffects wrapper from a handle, so collection access through this descriptor
            /// goes through that wrapper type.
            /// </summary>
            public static Collection<global::OblivionMP.SDK.Common.Archetypes.SpellForm, SpellFormEffects> Effects { get; } = Collection.Of<global::OblivionMP.SDK.Common.Archetypes.SpellForm, SpellFormComponent, NativeList<MagicEffectEntry>, SpellFormEffects>(SpellFormComponent.Fields.Effects, new CollectionAccess<SpellFormEffects>((in EntityHandle handle) => new SpellFormEffects(in handle)));
        }
    }
}
