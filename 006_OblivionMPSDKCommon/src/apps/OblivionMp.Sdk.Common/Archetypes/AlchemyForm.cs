/*
 * Gives an alchemy-form entity a typed view without storing any data itself. The struct holds only
 * an EntityHandle. Every property and effects method forwards that handle to the matching static
 * method on AlchemyFormAccessors, so each read or write reaches the entity's AlchemyFormComponent
 * at call time. The Archetype attribute sets Replication to Full, and the ExplicitComponent and
 * ExplicitCollection attributes name AlchemyFormComponent and its Effects list. Each method that
 * changes Effects carries a Changes attribute naming the Effects field. The nested Field class
 * builds static descriptors from AlchemyFormComponent.Fields.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Generated;
using BraviLor.SDK.Archetypes.Sound;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Core;
using BraviLor.SDK.Entities;
using Ixdetro.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using Access = BraviLor.SDK.Archetypes.Access;

namespace OblivionMp.Sdk.Common.Archetypes;

/// <summary>
/// Entity shape bundling the alchemy form component and its effects.
/// </summary>
[Archetype(Replication = Replication.Full)]
[ExplicitComponent(typeof(AlchemyFormComponent))]
[ExplicitCollection("Effects")]
public readonly struct AlchemyForm : IArchetype, IArchetypeQueryable, IEntityShape
{

    /// <summary>
    /// The only instance state, fixed at construction or through the interface init accessor;
    /// copying the struct copies just this handle, so copies act on the same entity.
    /// </summary>
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public AlchemyForm(EntityHandle handle) => _handle = handle;

    #region IArchetypeQueryable
    /// <summary>
    /// The init accessor may assign the readonly field because it runs only during object
    /// initialization; afterwards the handle cannot change.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// The same component set that ObserveCreated and ObserveDeleted register under, so queries and
    /// lifecycle observers match the same entities.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => AlchemyFormAccessors.Components;
    #endregion
    /// <summary>
    /// Returns a copy of this struct holding the same handle; no entity is created or duplicated.
    /// </summary>
    public AlchemyForm Keep() => this;


    /// <summary>
    /// No value is cached: each get calls the accessor again, so two reads can differ if the entity
    /// changed in between.
    /// </summary>
    public uint Value
    {
        get => AlchemyFormAccessors.GetValue(_handle);
        set => AlchemyFormAccessors.SetValue(_handle, value);
    }

    public float Weight
    {
        get => AlchemyFormAccessors.GetWeight(_handle);
        set => AlchemyFormAccessors.SetWeight(_handle, value);
    }

    public byte Flags
    {
        get => AlchemyFormAccessors.GetFlags(_handle);
        set => AlchemyFormAccessors.SetFlags(_handle, value);
    }

    public NativeString256 Name
    {
        get => AlchemyFormAccessors.GetName(_handle);
        set => AlchemyFormAccessors.SetName(_handle, value);
    }

    public NativeString256 ModelPath
    {
        get => AlchemyFormAccessors.GetModelPath(_handle);
        set => AlchemyFormAccessors.SetModelPath(_handle, value);
    }

    public NativeString256 IconPath
    {
        get => AlchemyFormAccessors.GetIconPath(_handle);
        set => AlchemyFormAccessors.SetIconPath(_handle, value);
    }

    /// <summary>
    /// Returns a read-only view, so callers cannot edit the list through it; every change goes
    /// through the methods below that carry the Changes attribute.
    /// </summary>
    public NativeList<MagicEffectEntry>.ReadOnly GetEffects() => AlchemyFormAccessors.GetEffects(_handle);

    /// <summary>
    /// Replaces the whole list in one call; the Changes key is the same one every Effects mutator
    /// uses, while the readers (GetEffects, ContainsEffects, EffectsCount) carry none.
    /// </summary>
    [Changes("AlchemyForm.Field.Effects")]
    public void SetEffects(in NativeList<MagicEffectEntry> value) => AlchemyFormAccessors.SetEffects(_handle, value);

    /// <summary>
    /// Index overload reading a single entry; what an out-of-range index does is decided by
    /// AlchemyFormAccessors.
    /// </summary>
    public MagicEffectEntry GetEffects(int index) => AlchemyFormAccessors.GetEffects(_handle, index);

    [Changes("AlchemyForm.Field.Effects")]
    public void SetEffects(int index, in MagicEffectEntry value) => AlchemyFormAccessors.SetEffects(_handle, index, value);

    public bool ContainsEffects(in MagicEffectEntry value) => AlchemyFormAccessors.ContainsEffects(_handle, value);

    [Changes("AlchemyForm.Field.Effects")]
    public void AddEffects(in MagicEffectEntry value) => AlchemyFormAccessors.AddEffects(_handle, value);

    [Changes("AlchemyForm.Field.Effects")]
    public void InsertEffects(int index, in MagicEffectEntry value) => AlchemyFormAccessors.InsertEffects(_handle, index, value);

    /// <summary>
    /// Hands back the removed entry, so a caller can move it elsewhere without reading it first.
    /// </summary>
    [Changes("AlchemyForm.Field.Effects")]
    public MagicEffectEntry RemoveAtEffects(int index) => AlchemyFormAccessors.RemoveAtEffects(_handle, index);

    [Changes("AlchemyForm.Field.Effects")]
    public void ClearEffects() => AlchemyFormAccessors.ClearEffects(_handle);

    public int EffectsCount => AlchemyFormAccessors.EffectsCount(_handle);

    /// <summary>
    /// Registers the handler with CreateHandlerRegistry keyed by the component set, not by this
    /// type, so it is tied to entities having that set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(AlchemyFormAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(AlchemyFormAccessors.Components, handler);

	/// <summary>
	/// Descriptors created once, when the class is first used. Each Value pairs AlchemyForm with
	/// AlchemyFormComponent and one field id. Effects also gets a CollectionAccess whose static
	/// lambda captures nothing and wraps a handle in AlchemyFormEffects.
	/// </summary>
	public static class Field
	{
		/// <summary>All fields of AlchemyForm owned by its included shapes.</summary>
		public static Shape<AlchemyForm> All { get; }
        = Shape.Of<AlchemyForm, AlchemyFormComponent>();

		/// <summary>Value on AlchemyForm.</summary>
		public static Value<AlchemyForm, uint> Value { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, uint>(AlchemyFormComponent.Fields.Value);

		/// <summary>Weight on AlchemyForm.</summary>
		public static Value<AlchemyForm, float> Weight { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, float>(AlchemyFormComponent.Fields.Weight);

		/// <summary>Flags on AlchemyForm.</summary>
		public static Value<AlchemyForm, byte> Flags { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, byte>(AlchemyFormComponent.Fields.Flags);

		/// <summary>Name on AlchemyForm.</summary>
		public static Value<AlchemyForm, NativeString256> Name { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.Name);

		/// <summary>ModelPath on AlchemyForm.</summary>
		public static Value<AlchemyForm, NativeString256> ModelPath { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.ModelPath);

		/// <summary>IconPath on AlchemyForm.</summary>
		public static Value<AlchemyForm, NativeString256> IconPath { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, NativeString256>(AlchemyFormComponent.Fields.IconPath);

		/// <summary>Effects on AlchemyForm.</summary>
		public static Collection<AlchemyForm, AlchemyFormEffects> Effects { get; } = Access.Collection.Of<AlchemyForm, AlchemyFormComponent, NativeList<MagicEffectEntry>, AlchemyFormEffects>(AlchemyFormComponent.Fields.Effects, new CollectionAccess<AlchemyFormEffects>(static (in EntityHandle handle) => new AlchemyFormEffects(in handle)));
	}
}
