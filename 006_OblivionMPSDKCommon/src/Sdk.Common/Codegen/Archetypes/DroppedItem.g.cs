using BraviLor.SDK;
using Shared = BraviLor.Api.Multiplayer.ECS;
using System;
using System.ComponentModel;
using System.Linq;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Components;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Queries;
using BraviLor.SDK.Replication.RefData;
using BraviLor.Api.Multiplayer.ECS.Values;
using BraviLor.Api.Multiplayer.ECS.Tags;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.ECS.Values;
using BraviLor.Api.ECS.Components;
using OblivionComps = BraviLor.Relay.Common.Oblivion.ECS.Components;
using OblivionMp.Sdk.Common.Extensions;
using EcsDroppedItem = BraviLor.Relay.Common.Oblivion.ECS.Archetypes.DroppedItem;
using OblivionMp.Sdk.Common.Archetypes.Mixins;

namespace OblivionMp.Sdk.Common.Archetypes;

[Archetype(Replication = Replication.ServerToClients)]
[ExplicitComponent(typeof(OblivionComps.StackCountComponent))]
[Tag(typeof(AllowOwnershipTransferOnScopeEnterTag))]
[Tag(typeof(AllowOwnershipTransferOnScopeLeaveTag))]
[Include(typeof(Mixins.Transform), "")]
[Include(typeof(Mixins.RefIdMixin), "")]
[Include(typeof(Mixins.BaseIdMixin), "")]
[Include(typeof(Mixins.ItemExtraData), "")]
[Include(typeof(Mixins.Presence), "")]
[Include(typeof(Mixins.SeedOrigin), "")]
[Include(typeof(Mixins.ParentCell), "ParentCell")]
public readonly struct DroppedItem : IArchetype, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    [ExplicitMember("Count")]
    public int StackSize
    {
        get => DroppedItemAccessors.GetStackSize(in _handle);
        set => DroppedItemAccessors.SetStackSize(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public DroppedItem(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => DroppedItemAccessors.Components;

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
        CreateHandlerRegistry.Observe(DroppedItemAccessors.Components, handler);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
    {
        DeleteHandlerRegistry.Observe(DroppedItemAccessors.Components, handler);
    }

    /// <summary>
    /// Query field descriptors for declaring which <see cref="DroppedItem"/>
    /// fields a query needs.
    /// </summary>
    public static class Field
    {
        public static BraviLor.SDK.Archetypes.Access.Shape<DroppedItem> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<DroppedItem, BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent>();
        public static BraviLor.SDK.Archetypes.Access.Value<DroppedItem, int> StackSize { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<DroppedItem, BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent, int>(BraviLor.Relay.Common.Oblivion.ECS.Components.StackCountComponent.Fields.Count);
    }
}
