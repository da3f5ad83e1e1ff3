// Hand-written part of the generated mixin declared in LoadOrder.cs (the generator's output for LoadOrder is not in the repo).
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

public readonly partial struct LoadOrder
{
    private readonly EntityHandle _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => LoadOrderAccessors.Components;

    public LoadOrder Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LoadOrderAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LoadOrderAccessors.Components, handler);
}
