/*
 * Gives read and write access to the one State field of an entity's LinkedPathPointsComponent. The
 * struct holds only an EntityHandle, and each access goes to LinkedPathPointsStateAccessors with
 * that handle passed by in. Create and delete observers and the Field descriptors are keyed by the
 * same component.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(LinkedPathPointsComponent))]
public readonly struct LinkedPathPointsState : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Gets or sets the whole LinkedPathPoints value in one call; the setter writes through the
    /// handle, which is why a readonly struct can have it.
    /// </summary>
    public LinkedPathPoints State
    {
        get => LinkedPathPointsStateAccessors.GetState(in _handle);
        set => LinkedPathPointsStateAccessors.SetState(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public LinkedPathPointsState(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => LinkedPathPointsStateAccessors.Components;

    /// <summary>
    /// Returns a copy that holds the same handle.
    /// </summary>
    public LinkedPathPointsState Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LinkedPathPointsStateAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LinkedPathPointsStateAccessors.Components, handler);

    public static class Field
    {
        public static Shape<LinkedPathPointsState> All { get; } = Shape.Of<LinkedPathPointsState, LinkedPathPointsComponent>();
        /// <summary>
        /// Descriptor for the State field, built from LinkedPathPointsComponent.Fields.State.
        /// </summary>
        public static Value<LinkedPathPointsState, LinkedPathPoints> State { get; } = Value.Of<LinkedPathPointsState, LinkedPathPointsComponent, LinkedPathPoints>(LinkedPathPointsComponent.Fields.State);
    }
}
