/*
 * Exposes a world entity's list of WorldFlagEntry values as a collection rather than a single
 * property. It is a readonly struct view over an EntityHandle, and each whole-list and per-element
 * operation forwards to WorldStateAccessors. Every operation that changes the list carries a
 * Changes attribute naming the Flags field. The accessors behind those operations leave the list
 * untouched when the handle does not mirror that field. The Field class pairs the Flags descriptor
 * with a factory that builds a WorldStateFlags over a handle.
 */
using System.ComponentModel;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[Extends(typeof(World), "")]
[ExplicitComponent(typeof(WorldStateComponent))]
[ExplicitCollection("Flags")]
public readonly struct WorldState : IArchetypeMixin, IArchetypeQueryable, IEntityShape {

	private readonly EntityHandle _handle;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public WorldState(EntityHandle handle) {
		_handle = handle;
	}

	EntityHandle IArchetypeQueryable.Handle {
		get => _handle;
		init => _handle = value;
	}

	EntityHandle IEntityShape.Handle => _handle;

	ComponentSet IArchetypeQueryable.Components => WorldStateAccessors.Components;

	public WorldState Keep() => this;

	/// <summary>
	/// Returns the stored list in its ReadOnly form. Changes must go through SetFlags, AddFlags and
	/// the other mutators below.
	/// </summary>
	public NativeList<WorldFlagEntry>.ReadOnly GetFlags() => WorldStateAccessors.GetFlags(in _handle);

	[Changes("WorldState.Field.Flags")]
	public void SetFlags(in NativeList<WorldFlagEntry> value) => WorldStateAccessors.SetFlags(in _handle, in value);

	public WorldFlagEntry GetFlags(int index) => WorldStateAccessors.GetFlags(in _handle, index);

	[Changes("WorldState.Field.Flags")]
	public void SetFlags(int index, in WorldFlagEntry value) => WorldStateAccessors.SetFlags(in _handle, index, in value);

	public bool ContainsFlags(in WorldFlagEntry value) => WorldStateAccessors.ContainsFlags(in _handle, in value);

	[Changes("WorldState.Field.Flags")]
	public void AddFlags(in WorldFlagEntry value) => WorldStateAccessors.AddFlags(in _handle, in value);

	[Changes("WorldState.Field.Flags")]
	public void InsertFlags(int index, in WorldFlagEntry value) => WorldStateAccessors.InsertFlags(in _handle, index, in value);

	[Changes("WorldState.Field.Flags")]
	public WorldFlagEntry RemoveAtFlags(int index) => WorldStateAccessors.RemoveAtFlags(in _handle, index);

	[Changes("WorldState.Field.Flags")]
	public void ClearFlags() => WorldStateAccessors.ClearFlags(in _handle);

	public int FlagsCount => WorldStateAccessors.FlagsCount(in _handle);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(WorldStateAccessors.Components, handler);

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(WorldStateAccessors.Components, handler);

	public static class Field {

		public static Shape<WorldState> All { get; } = Shape.Of<WorldState, WorldStateComponent>();

		public static Collection<WorldState, WorldStateFlags> Flags { get; } =
			Collection.Of<WorldState, WorldStateComponent, NativeList<WorldFlagEntry>, WorldStateFlags>(
				WorldStateComponent.Fields.Flags,
				new CollectionAccess<WorldStateFlags>((in EntityHandle handle) => new WorldStateFlags(in handle))
			);

	}

}
