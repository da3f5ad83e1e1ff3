/*
 * Gives a Cell entity a view of its CellDiscoveryComponent. The single bool IsDiscovered is read
 * and written through CellDiscoveryAccessors using the stored handle, not held in the struct. The
 * Extends attribute ties this mixin to the Cell archetype, and EditorBrowsable Never hides the
 * type from editor completion. Field offers static Shape and Value descriptors for queries.
 * ObserveCreated and ObserveDeleted hand a handler to the create and delete registries under
 * CellDiscoveryAccessors.Components, the same set the struct returns as its Components.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent))]
[BraviLor.SDK.Attributes.Extends(typeof(Cell), "")]
[EditorBrowsable(EditorBrowsableState.Never)]
public readonly struct CellDiscovery : IArchetypeMixin
{

    public static class Field
    {

        public static Shape<CellDiscovery> All { get; }

            = Shape.Of<CellDiscovery, BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>();

        public static Value<CellDiscovery, bool> IsDiscovered { get; }

            = Value.Of<CellDiscovery, BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent, bool>(BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent.Fields.IsDiscovered);
    }

    private readonly EntityHandle _handle;

    /// <summary>
    /// Nothing is cached: each get or set calls into CellDiscoveryAccessors with the handle.
    /// </summary>
    public bool IsDiscovered
    {
        get => CellDiscoveryAccessors.GetIsDiscovered(_handle);
        set => CellDiscoveryAccessors.SetIsDiscovered(_handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public CellDiscovery(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => CellDiscoveryAccessors.Components;

    public CellDiscovery Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(
        CellDiscoveryAccessors.Components,
        handler
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(
        CellDiscoveryAccessors.Components,
        handler
    );
}
