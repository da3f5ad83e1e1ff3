/*
 * Wraps an entity's flora component: a harvested flag and the PlayerId recorded as the harvester.
 * The struct stores only the handle, and FloraStateAccessors does every read and write. The two
 * properties are separate, so setting IsHarvested does not set HarvestedBy; callers update each of
 * them. Field builds the matching query descriptors.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[ArchetypeMixin(Replication.OwnershipBased)]
[ExplicitComponent(typeof(FloraComponent))]
public readonly struct FloraState : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// This is the sole field. Copies wrap the same entity.
    /// </summary>
    private readonly EntityHandle _handle;

    public bool IsHarvested
    {
        get => FloraStateAccessors.GetIsHarvested(in _handle);
        set => FloraStateAccessors.SetIsHarvested(in _handle, value);
    }

    /// <summary>
    /// A PlayerId from BraviLor.Api.Idents. Neither property checks it against IsHarvested.
    /// </summary>
    public PlayerId HarvestedBy
    {
        get => FloraStateAccessors.GetHarvestedBy(in _handle);
        set => FloraStateAccessors.SetHarvestedBy(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public FloraState(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        // init assigns the readonly handle during object initialization, which is allowed only
        // there or in the constructor.
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => FloraStateAccessors.Components;

    /// <summary>
    /// Returns a struct copy that keeps the same handle.
    /// </summary>
    public FloraState Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) =>
        CreateHandlerRegistry.Observe(FloraStateAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) =>
        DeleteHandlerRegistry.Observe(FloraStateAccessors.Components, handler);

    public static class Field
    {
        /// <summary>
        /// Ties the FloraState view to FloraComponent. The struct name and the component name
        /// differ, so queries are written against this Shape.
        /// </summary>
        public static Shape<FloraState> All { get; } =
            Shape.Of<FloraState, FloraComponent>();
        public static Value<FloraState, bool> IsHarvested { get; } =
            Value.Of<FloraState, FloraComponent, bool>(FloraComponent.Fields.IsHarvested);
        public static Value<FloraState, PlayerId> HarvestedBy { get; } =
            Value.Of<FloraState, FloraComponent, PlayerId>(FloraComponent.Fields.HarvestedBy);
    }
}
