/*
 * Gives typed access to one container entity, exposing its position, presence flags, lock data,
 * script policy, script variables and item list. The struct stores only an entity handle; every
 * property and list method forwards that handle to the static accessor class of one included
 * component, so the struct itself holds no component values. Mutating list methods carry a Changes
 * attribute naming the list field they write. The static Observe methods register create and
 * delete handlers against the same component set that queries use.
 */
using System.ComponentModel;
using System.Numerics;

using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.Api.Multiplayer.ECS.Tags;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// The Include attributes name the components this shape combines and the two Tag attributes attach
/// tags; each member below reads or writes one of these included components.
/// </summary>
[Archetype]
[Include(typeof(RefIdMixin))]
[Include(typeof(BaseIdMixin))]
[Include(typeof(Transform))]
[Include(typeof(Presence))]
[Include(typeof(ContainerItems))]
[Include(typeof(LockState))]
[Include(typeof(LockSeedOrigin))]
[Include(typeof(ScriptVariables))]
[Include(typeof(ScriptPolicy))]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
public readonly struct Container : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only field, assigned just by the constructor or the init accessor below; every member
    /// passes it by in reference to the accessors.
    /// </summary>
    readonly EntityHandle _handle;
    /// <summary>
    /// Hidden from editor completion but still public, so code can wrap an existing handle
    /// directly.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Container(EntityHandle handle)
    {
         _handle = handle;
    }

    /// <summary>
    /// The init accessor is the only place besides the constructor where the readonly field may be
    /// assigned, and only during initialization.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// Returns the same ContainerAccessors.Components set that ObserveCreated and ObserveDeleted
    /// register against, so queries and observers work on one set of components.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    ComponentSet IArchetypeQueryable.Components => ContainerAccessors.Components;

    /// <summary>
    /// Returns a copy of this struct, which carries the same handle.
    /// </summary>
    public Container Keep() => this;

    /// <summary>
    /// Setters compile on this readonly struct because they assign no field; the new value goes to
    /// the accessor together with the handle.
    /// </summary>
    public uint RefId { get => RefIdMixinAccessors.GetRefId(in _handle); set => RefIdMixinAccessors.SetRefId(in _handle, value); }

    public NetworkFormId BaseId { get => BaseIdMixinAccessors.GetBaseId(in _handle); set => BaseIdMixinAccessors.SetBaseId(in _handle, value); }

    public Vector3 Position { get => TransformAccessors.GetPosition(in _handle); set => TransformAccessors.SetPosition(in _handle, value); }

    public float Rotation { get => TransformAccessors.GetRotation(in _handle); set => TransformAccessors.SetRotation(in _handle, value); }

    public bool IsDisabled { get => PresenceAccessors.GetIsDisabled(in _handle); set => PresenceAccessors.SetIsDisabled(in _handle, value); }

    public bool IsDestroyed { get => PresenceAccessors.GetIsDestroyed(in _handle); set => PresenceAccessors.SetIsDestroyed(in _handle, value); }

    public int Level { get => LockStateAccessors.GetLevel(in _handle); set => LockStateAccessors.SetLevel(in _handle, value); }

    public bool IsLocked { get => LockStateAccessors.GetIsLocked(in _handle); set => LockStateAccessors.SetIsLocked(in _handle, value); }

    /// <summary>
    /// Key and IsLeveled are read from the LockSeedOrigin component, while Level and IsLocked above
    /// are read from LockState.
    /// </summary>
    public FormId Key { get => LockSeedOriginAccessors.GetKey(in _handle); set => LockSeedOriginAccessors.SetKey(in _handle, value); }

    public bool IsLeveled { get => LockSeedOriginAccessors.GetIsLeveled(in _handle); set => LockSeedOriginAccessors.SetIsLeveled(in _handle, value); }

    /// <summary>
    /// RollIndex is kept in the ScriptVariables component, alongside the variables list, not in
    /// either lock component.
    /// </summary>
    public uint RollIndex { get => ScriptVariablesAccessors.GetRollIndex(in _handle); set => ScriptVariablesAccessors.SetRollIndex(in _handle, value); }

    /// <summary>
    /// Run and Target are two fields of the same ScriptPolicy component.
    /// </summary>
    public ScriptRunPolicy Run { get => ScriptPolicyAccessors.GetRun(in _handle); set => ScriptPolicyAccessors.SetRun(in _handle, value); }

    public ScriptTargetPolicy Target { get => ScriptPolicyAccessors.GetTarget(in _handle); set => ScriptPolicyAccessors.SetTarget(in _handle, value); }

    /// <summary>
    /// The whole list comes back as a read-only view; changes go through SetItems or the per-entry
    /// methods below, each marked with the Changes attribute naming the Items field.
    /// </summary>
    public NativeList<InventoryEntry>.ReadOnly GetItems() => ContainerItemsAccessors.GetItems(in _handle);

    [Changes("ContainerItems.Field.Items")]
    public void SetItems(in NativeList<InventoryEntry> value) => ContainerItemsAccessors.SetItems(in _handle, in value);

    public InventoryEntry GetItems(int index) => ContainerItemsAccessors.GetItems(in _handle, index);

    [Changes("ContainerItems.Field.Items")]
    public void SetItems(int index, in InventoryEntry value) => ContainerItemsAccessors.SetItems(in _handle, index, in value);

    public bool ContainsItems(in InventoryEntry value) => ContainerItemsAccessors.ContainsItems(in _handle, in value);

    [Changes("ContainerItems.Field.Items")]
    public void AddItems(in InventoryEntry value) => ContainerItemsAccessors.AddItems(in _handle, in value);

    [Changes("ContainerItems.Field.Items")]
    public void InsertItems(int index, in InventoryEntry value) => ContainerItemsAccessors.InsertItems(in _handle, index, in value);

    /// <summary>
    /// Removes the entry at the given index and returns it to the caller.
    /// </summary>
    [Changes("ContainerItems.Field.Items")]
    public InventoryEntry RemoveAtItems(int index) => ContainerItemsAccessors.RemoveAtItems(in _handle, index);

    [Changes("ContainerItems.Field.Items")]
    public void ClearItems() => ContainerItemsAccessors.ClearItems(in _handle);

    public int ItemsCount => ContainerItemsAccessors.ItemsCount(in _handle);

    /// <summary>
    /// Mirrors the item-list members, applied to the Variables field of the ScriptVariables
    /// component.
    /// </summary>
    public NativeList<ScriptVariable>.ReadOnly GetVariables() => ScriptVariablesAccessors.GetVariables(in _handle);

    [Changes("ScriptVariables.Field.Variables")]
    public void SetVariables(in NativeList<ScriptVariable> value) => ScriptVariablesAccessors.SetVariables(in _handle, in value);

    public ScriptVariable GetVariables(int index) => ScriptVariablesAccessors.GetVariables(in _handle, index);

    [Changes("ScriptVariables.Field.Variables")]
    public void SetVariables(int index, in ScriptVariable value) => ScriptVariablesAccessors.SetVariables(in _handle, index, in value);

    public bool ContainsVariables(in ScriptVariable value) => ScriptVariablesAccessors.ContainsVariables(in _handle, in value);

    [Changes("ScriptVariables.Field.Variables")]
    public void AddVariables(in ScriptVariable value) => ScriptVariablesAccessors.AddVariables(in _handle, in value);

    [Changes("ScriptVariables.Field.Variables")]
    public void InsertVariables(int index, in ScriptVariable value) => ScriptVariablesAccessors.InsertVariables(in _handle, index, in value);

    [Changes("ScriptVariables.Field.Variables")]
    public ScriptVariable RemoveAtVariables(int index) => ScriptVariablesAccessors.RemoveAtVariables(in _handle, index);

    [Changes("ScriptVariables.Field.Variables")]
    public void ClearVariables() => ScriptVariablesAccessors.ClearVariables(in _handle);

    public int VariablesCount => ScriptVariablesAccessors.VariablesCount(in _handle);

    /// <summary>
    /// Registers the handler keyed by this shape's component set rather than by one entity's
    /// handle.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(ContainerAccessors.Components, handler);

    /// <summary>
    /// Same registration as ObserveCreated, made with the delete registry instead.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(ContainerAccessors.Components, handler);
}
