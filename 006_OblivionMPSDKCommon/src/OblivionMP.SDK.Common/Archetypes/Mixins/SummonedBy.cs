/*
 * Exposes the stored fields of an entity's SummonedByComponent: two PlayerId values, two uint ids,
 * a bool named Expires and a long named ExpiresAtMs. Each property passes the struct's
 * EntityHandle to its own get and set pair on SummonedByAccessors. The struct therefore holds no
 * field values, and every read fetches the current value. In this struct each setter calls only
 * its own accessor, so Expires and ExpiresAtMs are written separately. Field lists one typed
 * descriptor per property plus All. ObserveCreated and ObserveDeleted register handlers keyed by
 * the same component set that queries report.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.Api.Idents;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[BraviLor.SDK.Attributes.ArchetypeMixin(BraviLor.SDK.Attributes.Replication.ToGameOnly)]
[BraviLor.SDK.Attributes.ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent))]
public readonly struct SummonedBy : BraviLor.SDK.Archetypes.IArchetypeMixin, BraviLor.SDK.Archetypes.IArchetypeQueryable, BraviLor.SDK.Archetypes.IEntityShape
{
    /// <summary>
    /// The struct's only state; all six properties read and write through it.
    /// </summary>
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// Requester and MasterPlayer share the PlayerId type but map to different component fields, so
    /// swapping one for the other at a call site still compiles.
    /// </summary>
    public BraviLor.Api.Idents.PlayerId Requester { get => SummonedByAccessors.GetRequester(in _handle); set => SummonedByAccessors.SetRequester(in _handle, value); }
    public BraviLor.Api.Idents.PlayerId MasterPlayer { get => SummonedByAccessors.GetMasterPlayer(in _handle); set => SummonedByAccessors.SetMasterPlayer(in _handle, value); }
    /// <summary>
    /// MasterRefId and RequestId are both uint; as with the PlayerId pair, the type system does not
    /// tell them apart.
    /// </summary>
    public uint MasterRefId { get => SummonedByAccessors.GetMasterRefId(in _handle); set => SummonedByAccessors.SetMasterRefId(in _handle, value); }
    public uint RequestId { get => SummonedByAccessors.GetRequestId(in _handle); set => SummonedByAccessors.SetRequestId(in _handle, value); }
    /// <summary>
    /// This setter calls only SetExpires; the shown code does not touch ExpiresAtMs here.
    /// </summary>
    public bool Expires { get => SummonedByAccessors.GetExpires(in _handle); set => SummonedByAccessors.SetExpires(in _handle, value); }
    /// <summary>
    /// A signed 64-bit value stored and returned as given; no range or unit check happens in this
    /// struct.
    /// </summary>
    public long ExpiresAtMs { get => SummonedByAccessors.GetExpiresAtMs(in _handle); set => SummonedByAccessors.SetExpiresAtMs(in _handle, value); }
    /// <summary>
    /// Hidden from completion but public; the handle selects the entity whose SummonedByComponent
    /// is exposed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SummonedBy(BraviLor.SDK.Entities.EntityHandle handle)
    {
        _handle = handle;
    }
    /// <summary>
    /// Both interface Handle views return the same field; init lets an initializer set it through
    /// IArchetypeQueryable.
    /// </summary>
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IEntityShape.Handle => _handle;
    /// <summary>
    /// The same set that ObserveCreated and ObserveDeleted pass to their registries.
    /// </summary>
    BraviLor.SDK.Archetypes.ComponentSet BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => SummonedByAccessors.Components;
    /// <summary>
    /// Returns a copy holding the same handle, so writes through it reach the same entity.
    /// </summary>
    public SummonedBy Keep() => this;
    /// <summary>
    /// Adds the handler to the creation registry under this mixin's component set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(SummonedByAccessors.Components, handler);
    /// <summary>
    /// Same key as ObserveCreated, but in the deletion registry.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(SummonedByAccessors.Components, handler);
    public static class Field
    {
        /// <summary>
        /// Static initializers run once per type; All covers SummonedByComponent as a whole.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Shape<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent>();
        /// <summary>
        /// Each descriptor is bound to its own SummonedByComponent.Fields entry. Requester and
        /// MasterPlayer are both Value of SummonedBy and PlayerId, so they differ only by the field
        /// they bind.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Api.Idents.PlayerId> Requester { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent, BraviLor.Api.Idents.PlayerId>(BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent.Fields.Requester);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Api.Idents.PlayerId> MasterPlayer { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent, BraviLor.Api.Idents.PlayerId>(BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent.Fields.MasterPlayer);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, uint> MasterRefId { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent, uint>(BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent.Fields.MasterRefId);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, uint> RequestId { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent, uint>(BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent.Fields.RequestId);
        /// <summary>
        /// Expires and ExpiresAtMs bind separate fields, matching their separate properties above.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, bool> Expires { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent, bool>(BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent.Fields.Expires);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, long> ExpiresAtMs { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SummonedBy, BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent, long>(BraviLor.Relay.Common.Oblivion.ECS.Components.SummonedByComponent.Fields.ExpiresAtMs);
    }
}
