// Hand-written part of the generated mixin declared in LockSeedOrigin.cs (the generator's output for LockSeedOrigin is not in the repo).
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

public readonly partial struct LockSeedOrigin
{
    /// <summary>
    /// Set from the handle given at construction. This view has no properties of its own, so it is
    /// used for its component set in queries and for the create and delete observers.
    /// </summary>
    private readonly EntityHandle _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => LockSeedOriginAccessors.Components;

    /// <summary>
    /// Returns a copy that still refers to the same entity.
    /// </summary>
    public LockSeedOrigin Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LockSeedOriginAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LockSeedOriginAccessors.Components, handler);
}
