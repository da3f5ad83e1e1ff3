// Hand-written part of the generated mixin declared in NpcTemplateMixin.cs (the generator's output for NpcTemplateMixin is not in the repo).
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

public readonly partial struct NpcTemplateMixin
{
    /// <summary>
    /// Only the entity handle is kept. With no properties here, the struct is used through its
    /// Handle and through its component set from NpcTemplateMixinAccessors.
    /// </summary>
    private readonly EntityHandle _handle = handle;

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => NpcTemplateMixinAccessors.Components;

    public NpcTemplateMixin Keep() => this;

    /// <summary>
    /// Adds a handler to CreateHandlerRegistry under this mixin's component set;
    /// ServerEntities.Create runs that registry after making each entity.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(NpcTemplateMixinAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(NpcTemplateMixinAccessors.Components, handler);
}
