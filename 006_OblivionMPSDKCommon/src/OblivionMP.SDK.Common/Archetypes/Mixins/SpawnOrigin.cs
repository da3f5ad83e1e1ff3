/*
 * Exposes one stored uint, SpawnerRefId, from an entity's SpawnOriginComponent. The struct holds
 * only an EntityHandle and forwards the property's get and set to SpawnOriginAccessors, so any
 * copy reads and writes the same entity's data. Field offers descriptors for the whole component
 * and for SpawnerRefId. The Observe methods register creation and deletion handlers against the
 * component set that queries use.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[BraviLor.SDK.Attributes.ArchetypeMixin(BraviLor.SDK.Attributes.Replication.ToGameOnly)]
[BraviLor.SDK.Attributes.ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnOriginComponent))]
public readonly struct SpawnOrigin : BraviLor.SDK.Archetypes.IArchetypeMixin, BraviLor.SDK.Archetypes.IArchetypeQueryable, BraviLor.SDK.Archetypes.IEntityShape
{
    /// <summary>
    /// The struct's only state; every member passes it on to the accessors.
    /// </summary>
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// The setter changes no field of this readonly struct. It writes through the handle, which is
    /// why a readonly struct can expose a setter at all.
    /// </summary>
    public uint SpawnerRefId { get => SpawnOriginAccessors.GetSpawnerRefId(in _handle); set => SpawnOriginAccessors.SetSpawnerRefId(in _handle, value); }
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SpawnOrigin(BraviLor.SDK.Entities.EntityHandle handle)
    {
        _handle = handle;
    }
    /// <summary>
    /// Both interface Handle views return the same field; init lets an initializer set it through
    /// IArchetypeQueryable.
    /// </summary>
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IEntityShape.Handle => _handle;
    BraviLor.SDK.Archetypes.ComponentSet BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => SpawnOriginAccessors.Components;
    /// <summary>
    /// Returns a copy that holds the same handle, so it addresses the same entity.
    /// </summary>
    public SpawnOrigin Keep() => this;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(SpawnOriginAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(SpawnOriginAccessors.Components, handler);
    public static class Field
    {
        public static BraviLor.SDK.Archetypes.Access.Shape<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnOrigin> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnOrigin, BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnOriginComponent>();
        /// <summary>
        /// Ties the SpawnerRefId descriptor to SpawnOriginComponent.Fields.SpawnerRefId with value
        /// type uint, matching the property above.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnOrigin, uint> SpawnerRefId { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnOrigin, BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnOriginComponent, uint>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnOriginComponent.Fields.SpawnerRefId);
    }
}
