/*
 * Wraps an entity handle to read and write the FullCellId held in its CellHandoffTargetComponent,
 * forwarding each access of Cell to CellHandoffTargetAccessors. Unlike CellDiscovery and
 * CellSeeding, it carries no Extends attribute tying it to the Cell archetype. EditorBrowsable
 * Never still hides it from completion. Field publishes static query descriptors for the whole
 * component and for its Cell field. The Observe methods register create and delete handlers under
 * the component set the struct itself reports.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent))]
[EditorBrowsable(EditorBrowsableState.Never)]
public readonly struct CellHandoffTarget : IArchetypeMixin
{

    public static class Field
    {

        public static Shape<CellHandoffTarget> All { get; }

            = Shape.Of<CellHandoffTarget, BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>();

        public static Value<CellHandoffTarget, BraviLor.Api.Idents.FullCellId> Cell { get; }

            = Value.Of<CellHandoffTarget, BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent, BraviLor.Api.Idents.FullCellId>(BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent.Fields.Cell);
    }

    private readonly EntityHandle _handle;

    /// <summary>
    /// The property named Cell has the type FullCellId, an identifier, not a Cell mixin view.
    /// Setting it writes the component through the accessor.
    /// </summary>
    public BraviLor.Api.Idents.FullCellId Cell
    {
        get => CellHandoffTargetAccessors.GetCell(_handle);
        set => CellHandoffTargetAccessors.SetCell(_handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public CellHandoffTarget(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => CellHandoffTargetAccessors.Components;

    public CellHandoffTarget Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(
        CellHandoffTargetAccessors.Components,
        handler
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(
        CellHandoffTargetAccessors.Components,
        handler
    );
}
