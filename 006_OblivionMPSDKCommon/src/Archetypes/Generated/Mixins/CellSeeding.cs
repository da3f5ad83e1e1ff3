/*
 * Adds seeding state to Cell entities. IsSeeded and RespawnedAtGameHours live in
 * CellSeedingComponent and are reached through CellSeedingAccessors with the stored handle, so the
 * struct itself holds only that handle. Unlike CellDiscovery, it stays visible in editor
 * completion. Field holds one Shape for the whole component and one Value descriptor per field,
 * built once during Field's type initialization. ObserveCreated and ObserveDeleted register
 * handlers under CellSeedingAccessors.Components.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent))]
[BraviLor.SDK.Attributes.Extends(typeof(Cell), "")]
public readonly struct CellSeeding : IArchetypeMixin
{

    public static class Field
    {

        public static Shape<CellSeeding> All { get; }

            = Shape.Of<CellSeeding, BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>();

        public static Value<CellSeeding, bool> IsSeeded { get; }

            = Value.Of<CellSeeding, BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent, bool>(BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent.Fields.IsSeeded);

        public static Value<CellSeeding, float> RespawnedAtGameHours { get; }

            = Value.Of<CellSeeding, BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent, float>(BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent.Fields.RespawnedAtGameHours);
    }

    private readonly EntityHandle _handle;

    /// <summary>
    /// The two properties make separate accessor calls, so setting both takes two writes through
    /// CellSeedingAccessors.
    /// </summary>
    public bool IsSeeded
    {
        get => CellSeedingAccessors.GetIsSeeded(_handle);
        set => CellSeedingAccessors.SetIsSeeded(_handle, value);
    }

    /// <summary>
    /// The value is stored as a float in game hours, matching the Value&lt;CellSeeding, float&gt;
    /// descriptor in Field.
    /// </summary>
    public float RespawnedAtGameHours
    {
        get => CellSeedingAccessors.GetRespawnedAtGameHours(_handle);
        set => CellSeedingAccessors.SetRespawnedAtGameHours(_handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public CellSeeding(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => CellSeedingAccessors.Components;

    /// <summary>
    /// Keep returns this struct by value: a copy that carries the same handle.
    /// </summary>
    public CellSeeding Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(
        CellSeedingAccessors.Components,
        handler
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(
        CellSeedingAccessors.Components,
        handler
    );
}
