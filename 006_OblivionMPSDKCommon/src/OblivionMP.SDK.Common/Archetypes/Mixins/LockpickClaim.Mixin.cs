// Hand-written part of the generated mixin declared in LockpickClaim.cs (the generator's output for LockpickClaim is not in the repo).
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

public readonly partial struct LockpickClaim
{
    private readonly EntityHandle _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => LockpickClaimAccessors.Components;

    public LockpickClaim Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LockpickClaimAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LockpickClaimAccessors.Components, handler);
}
