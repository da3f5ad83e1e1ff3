using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes.Core;

public readonly partial struct Area : IArchetype, IArchetypeQueryable, IEntityShape, IIndexed<AreaId>
{
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Area(EntityHandle handle) { _handle = handle; }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => AreaAccessors.Components;

    public Area Keep() => this;

    public bool Is<T>() where T : struct, IArchetypeQueryable => _handle.Is<T>();

    public T As<T>() where T : struct, IArchetypeQueryable => _handle.As<T>();

    public bool TryAs<T>(out T archetype) where T : struct, IArchetypeQueryable => _handle.TryAs<T>(out archetype);

    public bool IsValid => _handle.IsAlive();

    public static implicit operator Scope(Area value) => Scope.Of<Area>(in value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(AreaAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(AreaAccessors.Components, handler);

    public static class Field
    {
        public static Shape<Area> All { get; } = Shape.Of<Area, AreaScopeComponent>();

        public static Value<Area, AreaId> AreaId { get; } =
            Value.OfIndexed<Area, AreaScopeComponent, AreaId>(AreaScopeComponent.Fields.AreaId);

        public static Value<Area, PlayerId> MasterClient { get; } =
            Value.Of<Area, AreaScopeComponent, PlayerId>(AreaScopeComponent.Fields.MasterClient);
    }
}
