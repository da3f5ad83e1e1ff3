/*
 * A typed read/write view over one entity handle: every property forwards to a static accessor
 * class for the component that holds the value, passing the stored handle by `in`. The attributes
 * declare the archetype's replication, its two ownership-transfer tags and the included
 * components, and map StackSize onto the Count field of StackCountComponent. Field exposes shape
 * and value descriptors for StackCountComponent. ObserveCreated and ObserveDeleted register
 * handlers under the same component set the queryable interface reports.
 */
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Archetypes;

/// <summary>
/// A dropped item lying in the world, before anyone picks it up.
/// </summary>
[Archetype(Replication = Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent))]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
[Include(typeof(Transform))]
[Include(typeof(RefIdMixin))]
[Include(typeof(BaseIdMixin))]
[Include(typeof(ItemExtraData))]
[Include(typeof(Presence))]
[Include(typeof(SeedOrigin))]
[Include(typeof(ParentCell), "ParentCell")]
[Include(typeof(ScriptPolicy))]
public readonly partial struct DroppedItem : IArchetype, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The struct's only state, so copying a DroppedItem copies just this handle and every copy
    /// passes the same handle to the accessors.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Stack size, stored in the Count field of the StackCount component.
    /// </summary>
    [ExplicitMember("Count")]
    public int StackSize
    {
        // Unlike the mixin-backed properties below, this goes through the archetype's own accessor
        // class, since StackSize is the explicit member mapped to Count.
        get => DroppedItemAccessors.GetStackSize(in _handle);
        set => DroppedItemAccessors.SetStackSize(in _handle, value);
    }

    /// <summary>
    /// Hidden from editor completion; the constructor only wraps an existing handle and creates no
    /// entity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DroppedItem(EntityHandle handle)
    {
        _handle = handle;
    }

    /// <summary>
    /// The init accessor lets query code set the handle in an object initializer even though the
    /// struct and its field are readonly.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// This set is also the key passed to the create and delete handler registries below, so
    /// queries and observers agree on what counts as a DroppedItem.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => DroppedItemAccessors.Components;

    /// <summary>
    /// Returns a copy of this value; because the copy carries the same handle, it refers to the
    /// same entity.
    /// </summary>
    public DroppedItem Keep() => this;

    public System.Numerics.Vector3 Position
    {
        get => TransformAccessors.GetPosition(in _handle);
        set => TransformAccessors.SetPosition(in _handle, value);
    }

    public float Rotation
    {
        get => TransformAccessors.GetRotation(in _handle);
        set => TransformAccessors.SetRotation(in _handle, value);
    }

    public uint RefId
    {
        get => RefIdMixinAccessors.GetRefId(in _handle);
        set => RefIdMixinAccessors.SetRefId(in _handle, value);
    }

    public BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId BaseId
    {
        get => BaseIdMixinAccessors.GetBaseId(in _handle);
        set => BaseIdMixinAccessors.SetBaseId(in _handle, value);
    }

    public float Durability
    {
        get => ItemExtraDataAccessors.GetDurability(in _handle);
        set => ItemExtraDataAccessors.SetDurability(in _handle, value);
    }

    public float Charge
    {
        get => ItemExtraDataAccessors.GetCharge(in _handle);
        set => ItemExtraDataAccessors.SetCharge(in _handle, value);
    }

    public bool IsDisabled
    {
        get => PresenceAccessors.GetIsDisabled(in _handle);
        set => PresenceAccessors.SetIsDisabled(in _handle, value);
    }

    public int SeededCount
    {
        get => SeedOriginAccessors.GetSeededCount(in _handle);
        set => SeedOriginAccessors.SetSeededCount(in _handle, value);
    }

    public bool IsPersistent
    {
        get => SeedOriginAccessors.GetIsPersistent(in _handle);
        set => SeedOriginAccessors.SetIsPersistent(in _handle, value);
    }

    /// <summary>
    /// Kind, X and Y together describe the parent cell; changing all three takes three separate
    /// accessor calls.
    /// </summary>
    public BraviLor.Relay.Common.Oblivion.ECS.Values.ParentCellKind ParentCellKind
    {
        get => ParentCellAccessors.GetKind(in _handle);
        set => ParentCellAccessors.SetKind(in _handle, value);
    }

    public int ParentCellX
    {
        get => ParentCellAccessors.GetX(in _handle);
        set => ParentCellAccessors.SetX(in _handle, value);
    }

    public int ParentCellY
    {
        get => ParentCellAccessors.GetY(in _handle);
        set => ParentCellAccessors.SetY(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
    {
        // Handlers are registered against DroppedItemAccessors.Components, the same set used for
        // queries.
        CreateHandlerRegistry.Observe(DroppedItemAccessors.Components, handler);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
    {
        DeleteHandlerRegistry.Observe(DroppedItemAccessors.Components, handler);
    }

    public static class Field
    {
        /// <summary>
        /// The shape is built from StackCountComponent alone.
        /// </summary>
        public static Shape<DroppedItem> All { get; } =
            Shape.Of<DroppedItem, BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent>();

        /// <summary>
        /// Points at StackCountComponent.Fields.Count, the same field the ExplicitMember attribute
        /// names for StackSize.
        /// </summary>
        public static Value<DroppedItem, int> StackSize { get; } =
            Value.Of<DroppedItem, BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent, int>(
                BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent.Fields.Count);
    }
}
