/*
 * Internal view over an entity's CombatTargetComponent that exposes no fields. It carries only the
 * EntityHandle and reports CombatTargetAccessors.Components, so it can take part in archetype
 * queries and in create and delete observation, but it cannot read or write the component's data.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.CombatTargetComponent))]
internal readonly struct CombatTarget : IArchetypeMixin
{
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public CombatTarget(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => CombatTargetAccessors.Components;

    /// <summary>
    /// Keep returns this struct by value: a copy with the same handle.
    /// </summary>
    public CombatTarget Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(
        CombatTargetAccessors.Components,
        handler
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(
        CombatTargetAccessors.Components,
        handler
    );
}
