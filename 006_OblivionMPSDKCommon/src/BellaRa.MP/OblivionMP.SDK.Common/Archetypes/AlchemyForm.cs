/*
 * AlchemyForm is a read-only struct that wraps an entity handle and exposes the fields of
 * AlchemyFormComponent as properties and Effects list operations. Each accessor forwards to
 * AlchemyFormAccessors with the stored handle, so the struct holds no field data itself. The
 * nested Field class supplies static typed descriptors for the component and for each field.
 * Methods that change the Effects list carry a Changes attribute naming the Effects descriptor.
 * The static Observe methods register create and delete handlers keyed by the same component set
 * that queries use.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using Access = BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.Native.Container;

namespace OblivionMP.SDK.Common.Archetypes;

[Archetype(Replication = Replication.Both)]
[ExplicitComponent(typeof(AlchemyFormComponent))]
[ExplicitCollection("Effects")]
public readonly struct AlchemyForm : IArchetype, IArchetypeQueryable, IEntityShape
{
	/// <summary>
	/// Descriptors are built once by static initializers. Effects pairs the component's
	/// NativeList&lt;MagicEffectEntry&gt; field with the lambda below, which builds an
	/// AlchemyFormEffects view for a given handle.
	/// </summary>
	public static class Field
	{
		public static Shape<AlchemyForm> All { get; } = Shape.Of<AlchemyForm, AlchemyFormComponent> ();
		public static Value<AlchemyForm, uint> Value { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, uint> (AlchemyFormComponent.Fields.Value);
		public static Value<AlchemyForm, float> Weight { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, float> (AlchemyFormComponent.Fields.Weight);
		public static Value<AlchemyForm, byte> Flags { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, byte> (AlchemyFormComponent.Fields.Flags);
		public static Value<AlchemyForm, NativeString256> Name { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, NativeString256> (AlchemyFormComponent.Fields.Name);
		public static Value<AlchemyForm, NativeString256> ModelPath { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, NativeString256> (AlchemyFormComponent.Fields.ModelPath);
		public static Value<AlchemyForm, NativeString256> IconPath { get; } = Access.Value.Of<AlchemyForm, AlchemyFormComponent, NativeString256> (AlchemyFormComponent.Fields.IconPath);
		public static Collection<AlchemyForm, AlchemyFormEffects> Effects { get; } = Access.Collection.Of<AlchemyForm, AlchemyFormComponent, NativeList<MagicEffectEntry>, AlchemyFormEffects> (AlchemyFormComponent.Fields.Effects, (in EntityHandle handle) =>
			new AlchemyFormEffects (in handle));
	}

	/// <summary>
	/// This is the struct's only state. Copies share the same entity, so a setter called through
	/// any copy changes that entity even though the struct is readonly.
	/// </summary>
	private readonly EntityHandle Handle;

	[EditorBrowsable (EditorBrowsableState.Never)]
	public AlchemyForm (EntityHandle handle) => Handle = handle;

	/// <summary>
	/// The init accessor is reachable only through the interface. It lets query code create an
	/// instance and assign its handle in an object initializer.
	/// </summary>
	EntityHandle IArchetypeQueryable.Handle {
		get => Handle;
		init => Handle = value;
	}

	EntityHandle IEntityShape.Handle => Handle;

	/// <summary>
	/// This is the same set passed to the create and delete registries below, so query matches and
	/// observer notifications use one definition of this shape.
	/// </summary>
	ComponentSet IArchetypeQueryable.Components => AlchemyFormAccessors.Components;

	/// <summary>
	/// Keep returns a copy of the struct, and that copy refers to the same entity handle.
	/// </summary>
	public AlchemyForm Keep () => this;
	public uint Value {
		get => AlchemyFormAccessors.GetValue (in Handle);
		set => AlchemyFormAccessors.SetValue (in Handle, value);
	}
	public float Weight {
		get => AlchemyFormAccessors.GetWeight (in Handle);
		set => AlchemyFormAccessors.SetWeight (in Handle, value);
	}
	public byte Flags {
		get => AlchemyFormAccessors.GetFlags (in Handle);
		set => AlchemyFormAccessors.SetFlags (in Handle, value);
	}
	public NativeString256 Name {
		get => AlchemyFormAccessors.GetName (in Handle);
		set => AlchemyFormAccessors.SetName (in Handle, value);
	}
	public NativeString256 ModelPath {
		get => AlchemyFormAccessors.GetModelPath (in Handle);
		set => AlchemyFormAccessors.SetModelPath (in Handle, value);
	}
	public NativeString256 IconPath {
		get => AlchemyFormAccessors.GetIconPath (in Handle);
		set => AlchemyFormAccessors.SetIconPath (in Handle, value);
	}

	/// <summary>
	/// GetEffects returns a read-only view of the list. Writes must go through the SetEffects,
	/// AddEffects, InsertEffects, RemoveAtEffects and ClearEffects methods, which carry the Changes
	/// tag.
	/// </summary>
	public NativeList<MagicEffectEntry>.ReadOnly GetEffects ()
		=> AlchemyFormAccessors.GetEffects (in Handle);

	[Changes ("AlchemyForm.Field.Effects")]
	public void SetEffects (in NativeList<MagicEffectEntry> value)
		=> AlchemyFormAccessors.SetEffects (in Handle, in value);

	/// <summary>
	/// This overload reads one entry by index. The no-argument overload above returns the whole
	/// list.
	/// </summary>
	public MagicEffectEntry GetEffects (int index)
		=> AlchemyFormAccessors.GetEffects (in Handle, index);

	[Changes ("AlchemyForm.Field.Effects")]
	public void SetEffects (int index, in MagicEffectEntry value)
		=> AlchemyFormAccessors.SetEffects (in Handle, index, in value);

	public bool ContainsEffects (in MagicEffectEntry value)
		=> AlchemyFormAccessors.ContainsEffects (in Handle, in value);

	[Changes ("AlchemyForm.Field.Effects")]
	public void AddEffects (in MagicEffectEntry value)
		=> AlchemyFormAccessors.AddEffects (in Handle, in value);

	[Changes ("AlchemyForm.Field.Effects")]
	public void InsertEffects (int index, in MagicEffectEntry value)
		=> AlchemyFormAccessors.InsertEffects (in Handle, index, in value);

	/// <summary>
	/// RemoveAtEffects removes the entry at the index and returns the removed entry to the caller.
	/// </summary>
	[Changes ("AlchemyForm.Field.Effects")]
	public MagicEffectEntry RemoveAtEffects (int index)
		=> AlchemyFormAccessors.RemoveAtEffects (in Handle, index);

	[Changes ("AlchemyForm.Field.Effects")]
	public void ClearEffects ()
		=> AlchemyFormAccessors.ClearEffects (in Handle);

	/// <summary>
	/// Each read asks the accessors for the current count, so it reflects changes made through
	/// other copies of the struct.
	/// </summary>
	public int EffectsCount => AlchemyFormAccessors.EffectsCount (in Handle);

	/// <summary>
	/// Register <paramref name="handler"/> to run whenever an entity is
	/// created with this archetype's shape.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never)]
	public static void ObserveCreated (EntityHandler handler)
		=> CreateHandlerRegistry.Observe (AlchemyFormAccessors.Components, handler);

	/// <summary>
	/// Register <paramref name="handler"/> to run whenever an entity with
	/// this archetype's shape is deleted.
	/// </summary>
	[EditorBrowsable (EditorBrowsableState.Never)]
	public static void ObserveDeleted (EntityHandler handler)
		=> DeleteHandlerRegistry.Observe (AlchemyFormAccessors.Components, handler);

}
