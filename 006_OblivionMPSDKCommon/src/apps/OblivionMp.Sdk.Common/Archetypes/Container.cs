/*
 * Gives a container entity a typed view built from included shapes instead of one component of its
 * own. Each property forwards the stored handle to the accessor class of the included shape that
 * owns it. RefId goes to RefIdMixin, BaseId to BaseIdMixin, Position and Rotation to Transform,
 * IsDisabled to Presence, and the item list to ContainerItems. The component set and the create
 * and delete observers come from ContainerAccessors, which covers the whole composed shape. Item
 * mutators carry a Changes key naming ContainerItems' field.
 */
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Numerics;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Generated;
using BraviLor.SDK.Archetypes.Sound;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Core;
using BraviLor.SDK.Entities;
using Ixdetro.Native.Container;
using OblivionMp.Sdk.Common.Archetypes.Mixins;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace OblivionMp.Sdk.Common.Archetypes;

/// <summary>
/// Include attributes pull in fields from other shapes. The two Tag attributes attach
/// ownership-transfer tag types to the archetype without adding accessible fields here.
/// </summary>
[Archetype]
[Include(typeof(RefIdMixin))]
[Include(typeof(BaseIdMixin))]
[Include(typeof(Transform))]
[Include(typeof(Presence))]
[Include(typeof(ContainerItems))]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
public readonly struct Container : IArchetype, IArchetypeQueryable, IEntityShape
{
	/// <summary>
	/// The only instance state; every accessor call below receives this handle, whichever included
	/// shape owns the field.
	/// </summary>
	private readonly EntityHandle _handle;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public Container(EntityHandle handle) => _handle = handle;

	#region IArchetypeQueryable
	EntityHandle IArchetypeQueryable.Handle
	{
		get => _handle;
		init => _handle = value;
	}

	EntityHandle IEntityShape.Handle => _handle;

	/// <summary>
	/// Taken from ContainerAccessors rather than any single mixin, so queries match entities
	/// carrying all included shapes together.
	/// </summary>
	ComponentSet IArchetypeQueryable.Components => ContainerAccessors.Components;
	#endregion
	public Container Keep() => this;

	public uint RefId
	{
		get => RefIdMixinAccessors.GetRefId(_handle);
		set => RefIdMixinAccessors.SetRefId(_handle, value);
	}

	public NetworkFormId BaseId
	{
		get => BaseIdMixinAccessors.GetBaseId(_handle);
		set => BaseIdMixinAccessors.SetBaseId(_handle, value);
	}

	/// <summary>
	/// Position and Rotation both come from Transform; rotation is a single float, not a Vector3 or
	/// quaternion.
	/// </summary>
	public Vector3 Position
	{
		get => TransformAccessors.GetPosition(_handle);
		set => TransformAccessors.SetPosition(_handle, value);
	}

	public float Rotation
	{
		get => TransformAccessors.GetRotation(_handle);
		set => TransformAccessors.SetRotation(_handle, value);
	}

	public bool IsDisabled
	{
		get => PresenceAccessors.GetIsDisabled(_handle);
		set => PresenceAccessors.SetIsDisabled(_handle, value);
	}

	/// <summary>
	/// Read-only view of the ContainerItems list; changes go through the mutators that carry the
	/// Changes attribute.
	/// </summary>
	public NativeList<InventoryEntry>.ReadOnly GetItems() => ContainerItemsAccessors.GetItems(_handle);

	/// <summary>
	/// The key names ContainerItems.Field.Items, because the list belongs to the included shape,
	/// not to Container itself.
	/// </summary>
	[Changes("ContainerItems.Field.Items")]
	public void SetItems(in NativeList<InventoryEntry> value) => ContainerItemsAccessors.SetItems(_handle, value);

	public InventoryEntry GetItems(int index) => ContainerItemsAccessors.GetItems(_handle, index);

	[Changes("ContainerItems.Field.Items")]
	public void SetItems(int index, in InventoryEntry value) => ContainerItemsAccessors.SetItems(_handle, index, value);

	public bool ContainsItems(in InventoryEntry value) => ContainerItemsAccessors.ContainsItems(_handle, value);

	[Changes("ContainerItems.Field.Items")]
	public void AddItems(in InventoryEntry value) => ContainerItemsAccessors.AddItems(_handle, value);

	[Changes("ContainerItems.Field.Items")]
	public void InsertItems(int index, in InventoryEntry value) => ContainerItemsAccessors.InsertItems(_handle, index, value);

	/// <summary>
	/// Returns the removed entry so a caller can move it without a separate read.
	/// </summary>
	[Changes("ContainerItems.Field.Items")]
	public InventoryEntry RemoveAtItems(int index) => ContainerItemsAccessors.RemoveAtItems(_handle, index);

	[Changes("ContainerItems.Field.Items")]
	public void ClearItems() => ContainerItemsAccessors.ClearItems(_handle);

	public int ItemsCount => ContainerItemsAccessors.ItemsCount(_handle);

	/// <summary>
	/// Registers under the composed component set, so the handler is tied to that set rather than
	/// to any one included shape.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveCreated(EntityHandler handler)
		=> CreateHandlerRegistry.Observe(ContainerAccessors.Components, handler);	

	[EditorBrowsable(EditorBrowsableState.Never)]
	public static void ObserveDeleted(EntityHandler handler)
		=> DeleteHandlerRegistry.Observe(ContainerAccessors.Components, handler);
}
