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
/// The server's record of a container: its world reference, its merchant,
/// the merchant's barter gold and its items.
/// </summary>
[global::BraviLor.SDK.Attributes.Archetype(Networked = false)]
[global::BraviLor.SDK.Attributes.Include(typeof(RefIdMixin), "")]
[global::BraviLor.SDK.Attributes.Include(typeof(ContainerTemplateMixin), "")]
public readonly partial struct ContainerTemplate : IArchetype, IArchetypeQueryable, IEntityShape
{
	/// <summary>
	/// The component set comes from the accessors class, the same set that ObserveCreated and
	/// ObserveDeleted pass below, so queries and create/delete observers match the same entities.
	/// </summary>
	ComponentSet IArchetypeQueryable.Components => global::OblivionMP.SDK.Serverside.Archetypes.ContainerTemplateAccessors.Components;

	/// <summary>
	/// The entity handle representing this archetype instance.
	/// </summary>
	private readonly EntityHandle _handle;

	/// <summary>
	/// This is explicit, so the raw handle is reachable only through the interface and not as a
	/// public member of the struct.
	/// </summary>
	EntityHandle IEntityShape.Handle => _handle;

	/// <summary>
	/// Wraps the given entity handle.
	/// </summary>
	/// <param name="handle">The entity handle to wrap.</param>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public ContainerTemplate(EntityHandle handle) : this()
	{
		// The struct holds nothing but this handle. Every property below reads and writes the
		// entity's storage through it, so copies of the struct share one entity's state.
		_handle = handle;
	}

	/// <summary>
	/// Returns a copy of the struct. The copy holds the same handle, so it reaches the same entity
	/// as the original.
	/// </summary>
	public ContainerTemplate Keep() => this;

	/// <summary>
	/// Handle field for use in object initializers.
	/// </summary>
	EntityHandle IArchetypeQueryable.Handle
	{
		get => _handle;
		// Only this init accessor and the constructor may assign the readonly field, so the handle
		// cannot change after construction.
		init => _handle = value;
	}

	/// <summary>
	/// The world reference of the container.
	/// </summary>
	public uint RefId
	{
		// RefId belongs to the included RefIdMixin, so it goes through that mixin's accessors
		// rather than ContainerTemplateMixinAccessors.
		get => global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.GetRefId(in _handle);
		// The setter writes to entity storage, not to a field, which is why a readonly struct can
		// still expose it.
		set => global::OblivionMP.SDK.Common.Archetypes.Mixins.RefIdMixinAccessors.SetRefId(in _handle, value);	}

	/// <summary>
	/// Whether a merchant owns the container's content.
	/// </summary>
	public bool IsOwnedByMerchant
	{
		// Each getter reads storage afresh on every call. Nothing is cached in the struct, so a
		// value read earlier may be stale after a later write.
		get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.GetIsOwnedByMerchant(in _handle);
		set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.SetIsOwnedByMerchant(in _handle, value);	}

	/// <summary>
	/// Whether the container respawns.
	/// </summary>
	public bool Respawns
	{
		get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.GetRespawns(in _handle);
		set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.SetRespawns(in _handle, value);	}

	/// <summary>
	/// Whether the container's content is yet to be rolled by the server.
	/// </summary>
	public bool IsRollPending
	{
		get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.GetIsRollPending(in _handle);
		set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.SetIsRollPending(in _handle, value);	}

	/// <summary>
	/// The reference id of the merchant whose goods the container holds.
	/// </summary>
	public uint MerchantRefId
	{
		get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.GetMerchantRefId(in _handle);
		set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.SetMerchantRefId(in _handle, value);	}

	/// <summary>
	/// The merchant's barter gold.
	/// </summary>
	public int BarterGold
	{
		get => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.GetBarterGold(in _handle);
		set => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.SetBarterGold(in _handle, value);	}

	/// <summary>
	/// Gets a read-only view of 'Items'.
	/// </summary>
	public BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem>.ReadOnly GetItems() => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.GetItems(in _handle);

	/// <summary>
	/// Sets the 'Items' value.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
	public void SetItems(in BraviLor.Native.Container.NativeList<global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem> value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.SetItems(in _handle, in value);

	/// <summary>
	/// Gets an item at the specified index from 'Items'.
	/// </summary>
	public global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem GetItems(int index) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.GetItems(in _handle, index);

	/// <summary>
	/// Sets an item at the specified index in 'Items'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
	public void SetItems(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.SetItems(in _handle, index, in value);

	/// <summary>
	/// Checks if 'Items' contains a specific item.
	/// </summary>
	public bool ContainsItems(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.ContainsItems(in _handle, in value);

	/// <summary>
	/// Adds an item to 'Items'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
	public void AddItems(in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.AddItems(in _handle, in value);

	/// <summary>
	/// Inserts an item at the specified index in 'Items'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
	public void InsertItems(int index, in global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem value) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.InsertItems(in _handle, index, in value);

	/// <summary>
	/// Removes an item at the specified index from 'Items'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
	public global::BraviLor.Relay.Common.Oblivion.ECS.Values.BaseContainerItem RemoveAtItems(int index) => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.RemoveAtItems(in _handle, index);

	/// <summary>
	/// Clears all items from 'Items'.
	/// </summary>
	[BraviLor.SDK.Attributes.Generated.Changes("ContainerTemplateMixin.Field.Items")]
	public void ClearItems() => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.ClearItems(in _handle);

	/// <summary>
	/// Gets the count of 'Items'.
	/// </summary>
	public int ItemsCount => global::OblivionMP.SDK.Common.Archetypes.Mixins.ContainerTemplateMixinAccessors.ItemsCount(in _handle);


	/// <summary>Registers a method to be called when a new entity with this archetype is created.</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(global::OblivionMP.SDK.Serverside.Archetypes.ContainerTemplateAccessors.Components, handler);

	/// <summary>Registers a method to be called when an entity with this archetype is destroyed.</summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(global::OblivionMP.SDK.Serverside.Archetypes.ContainerTemplateAccessors.Components, handler);

}
