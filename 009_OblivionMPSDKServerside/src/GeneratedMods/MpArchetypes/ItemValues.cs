using global::BraviLor.SDK;
using global::BraviLor.SDK.Archetypes;
using global::BraviLor.SDK.Attributes.Generated;
using global::BraviLor.SDK.Entities;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using BraviLor.Native.Container;
using Console = System.Console;
using Math = System.Math;
using Single = System.Single;
using OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMP.SDK.Serverside.Archetypes;

/// <summary>
/// The server's values of items, by base form id.
/// </summary>
[global::BraviLor.SDK.Attributes.Archetype(Networked = false)]
[global::BraviLor.SDK.Attributes.Include(typeof(ItemValuesMixin), "")]
public readonly partial struct ItemValues : IArchetype, IArchetypeQueryable, IEntityShape
{
	/// <summary>
	/// This is the same component set that ObserveCreated and ObserveDeleted register against, so
	/// queries and observers agree on which entities are ItemValues.
	/// </summary>
	ComponentSet IArchetypeQueryable.Components => global::OblivionMP.SDK.Serverside.Archetypes.ItemValuesAccessors.Components;

	/// <summary>
	/// The entity handle representing this archetype instance.
	/// </summary>
	private readonly EntityHandle _handle;

	/// <summary>
	/// The handle is exposed only through the interface, so callers holding the struct type do not
	/// see it.
	/// </summary>
	EntityHandle IEntityShape.Handle => _handle;

	/// <summary>
	/// Wraps the given entity handle.
	/// </summary>
	/// <param name="handle">The entity handle to wrap.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public ItemValues(EntityHandle handle) : this()
	{
		// The handle is the struct's only state. The Values members act on the entity it names, so
		// every copy of this struct sees the same dictionary.
		_handle = handle;
	}

	/// <summary>
	/// Returns a copy holding the same handle, so it addresses the same entity and its Values.
	/// </summary>
	public ItemValues Keep() => this;

	/// <summary>
	/// Handle field for use in object initializers.
	/// </summary>
	EntityHandle IArchetypeQueryable.Handle
	{
		get => _handle;
		// Only this accessor and the constructor can assign the readonly handle, so it is fixed
		// once the struct is built.
		init => _handle = value;
	}

	/// <summary>
	/// Gets a read-only view of 'Values'.
	/// </summary>
	public BraviLor.Native.Container.NativeDictionary<uint, global::BraviLor.Relay.Common.Oblivion.ECS.Values.ItemValue, BraviLor.Native.Container.UIntHash>.ReadOnly GetValues() => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.GetValues(in _handle);

	/// <summary>
	/// Sets the 'Values' value.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ItemValuesMixin.Field.Values")]
	public void SetValues(in BraviLor.Native.Container.NativeDictionary<uint, global::BraviLor.Relay.Common.Oblivion.ECS.Values.ItemValue, BraviLor.Native.Container.UIntHash> value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.SetValues(in _handle, in value);

	/// <summary>
	/// Gets a value from 'Values' by key.
	/// </summary>
	public global::BraviLor.Relay.Common.Oblivion.ECS.Values.ItemValue GetValues(in uint key) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.GetValues(in _handle, in key);

	/// <summary>
	/// Sets a value in 'Values' by key.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ItemValuesMixin.Field.Values")]
	public void SetValues(in uint key, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.ItemValue value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.SetValues(in _handle, in key, in value);

	/// <summary>
	/// Checks if 'Values' contains a specific key.
	/// </summary>
	public bool ContainsValuesKey(in uint key) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.ContainsValuesKey(in _handle, in key);

	/// <summary>
	/// Checks if 'Values' contains a specific key-value pair.
	/// </summary>
	public bool ContainsValues(in uint key, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.ItemValue value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.ContainsValues(in _handle, in key, in value);

	/// <summary>
	/// Tries to get a value from 'Values' by key.
	/// </summary>
	public bool TryGetValuesValue(in uint key, out global::BraviLor.Relay.Common.Oblivion.ECS.Values.ItemValue value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.TryGetValuesValue(in _handle, in key, out value);

	/// <summary>
	/// Adds a key-value pair to 'Values'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ItemValuesMixin.Field.Values")]
	public bool AddValues(in uint key, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.ItemValue value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.AddValues(in _handle, in key, in value);

	/// <summary>
	/// Clears all items from 'Values'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ItemValuesMixin.Field.Values")]
	public void ClearValues() => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.ClearValues(in _handle);

	/// <summary>
	/// Removes a key-value pair from 'Values'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ItemValuesMixin.Field.Values")]
	public bool RemoveValues(in uint key) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.RemoveValues(in _handle, in key);

	/// <summary>
	/// Gets the count of 'Values'.
	/// </summary>
	public int ValuesCount => global::OblivionMP.SDK.Common.Archetypes.Mixins.ItemValuesMixinAccessors.ValuesCount(in _handle);


	/// <summary>Registers a method to be called when a new entity with this archetype is created.</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(global::OblivionMP.SDK.Serverside.Archetypes.ItemValuesAccessors.Components, handler);

	/// <summary>Registers a method to be called when an entity with this archetype is destroyed.</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(global::OblivionMP.SDK.Serverside.Archetypes.ItemValuesAccessors.Components, handler);

}
