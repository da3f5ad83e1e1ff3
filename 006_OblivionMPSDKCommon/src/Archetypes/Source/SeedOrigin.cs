/*
 * Gives a handle-only view of SeedOriginComponent with two fields, an int SeededCount and a bool
 * IsPersistent. Every getter and setter hands the stored entity handle to SeedOriginAccessors, and
 * the Field class offers matching descriptors built from the component's field tokens.
 * ObserveCreated and ObserveDeleted register handlers against the accessor's component set, and
 * the Both argument sets its replication.
 */
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using static BraviLor.SDK.Attributes.Replication;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
/**
 * Where the entity came from.
 */
[ArchetypeMixin(Both), ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SeedOriginComponent))]
public readonly struct SeedOrigin : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// Only state; copies of the struct all reach the same component.
    /// </summary>
    private readonly EntityHandle _handle;

    public int SeededCount
    {
        // The int is passed through unchanged; nothing here checks its range or sign.
        get => SeedOriginAccessors.GetSeededCount(in _handle);
        set => SeedOriginAccessors.SetSeededCount(in _handle, value);
    }

    public bool IsPersistent
    {
        get => SeedOriginAccessors.GetIsPersistent(in _handle);
        set => SeedOriginAccessors.SetIsPersistent(in _handle, value);
    }

    public static class Field
    {
        /// <summary>
        /// Covers the whole component; the two Value descriptors each cover one field.
        /// </summary>
        public static Shape<SeedOrigin> All { get; }
            = Shape.Of<SeedOrigin, BraviLor.Relay.Common.Oblivion.ECS.Components.SeedOriginComponent>();

        public static Value<SeedOrigin, int> SeededCount { get; }
            = Value.Of<SeedOrigin, BraviLor.Relay.Common.Oblivion.ECS.Components.SeedOriginComponent, int>(BraviLor.Relay.Common.Oblivion.ECS.Components.SeedOriginComponent.Fields.SeededCount);

        public static Value<SeedOrigin, bool> IsPersistent { get; }
            = Value.Of<SeedOrigin, BraviLor.Relay.Common.Oblivion.ECS.Components.SeedOriginComponent, bool>(BraviLor.Relay.Common.Oblivion.ECS.Components.SeedOriginComponent.Fields.IsPersistent);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public SeedOrigin(EntityHandle handle) => _handle = handle;
    /// <summary>
    /// The init accessor and the constructor are the only places _handle is assigned.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => SeedOriginAccessors.Components;

    public SeedOrigin Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(SeedOriginAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(SeedOriginAccessors.Components, handler);
}
