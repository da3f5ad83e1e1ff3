/*
 * Exposes three stored fields of an entity's SpawnerStateComponent: an AreaId, an int level offset
 * and a SpawnState value. Each property passes the struct's only state, its EntityHandle, to its
 * own get and set pair on SpawnerStateAccessors. Reads and writes therefore go to the entity, not
 * to the struct. Unlike the other mixins here, the struct type itself is hidden from editor
 * completion. Field holds one descriptor per property plus All for the whole component.
 * ObserveCreated and ObserveDeleted register handlers against the same component set returned to
 * queries.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.Api.Idents;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMP.SDK.Common.Archetypes.Mixins;
/// <summary>
/// Hides the type from editor completion only; it stays public and usable from code.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[BraviLor.SDK.Attributes.ArchetypeMixin(BraviLor.SDK.Attributes.Replication.ToGameOnly)]
[BraviLor.SDK.Attributes.ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent))]
public readonly struct SpawnerState : BraviLor.SDK.Archetypes.IArchetypeMixin, BraviLor.SDK.Archetypes.IArchetypeQueryable, BraviLor.SDK.Archetypes.IEntityShape
{
    /// <summary>
    /// The struct's only state; no field values are cached alongside it.
    /// </summary>
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// Each property reads and writes through its own accessor pair. The struct keeps no copy, so a
    /// read after a set calls the accessor again.
    /// </summary>
    public BraviLor.Api.Idents.AreaId Area { get => SpawnerStateAccessors.GetArea(in _handle); set => SpawnerStateAccessors.SetArea(in _handle, value); }
    /// <summary>
    /// A signed int, so the value can be negative; this struct enforces no range on it.
    /// </summary>
    public int LevelOffset { get => SpawnerStateAccessors.GetLevelOffset(in _handle); set => SpawnerStateAccessors.SetLevelOffset(in _handle, value); }
    public BraviLor.Relay.Common.Oblivion.ECS.Values.SpawnState State { get => SpawnerStateAccessors.GetState(in _handle); set => SpawnerStateAccessors.SetState(in _handle, value); }
    /// <summary>
    /// Hidden from completion but public; the handle picks the entity whose component is exposed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public SpawnerState(BraviLor.SDK.Entities.EntityHandle handle)
    {
        _handle = handle;
    }
    /// <summary>
    /// Both Handle views return the one field; the init accessor allows setting it through
    /// IArchetypeQueryable in an object initializer.
    /// </summary>
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IEntityShape.Handle => _handle;
    /// <summary>
    /// The same set passed to both Observe registries below.
    /// </summary>
    BraviLor.SDK.Archetypes.ComponentSet BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => SpawnerStateAccessors.Components;
    /// <summary>
    /// Returns a copy that carries the same handle.
    /// </summary>
    public SpawnerState Keep() => this;
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(SpawnerStateAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(SpawnerStateAccessors.Components, handler);
    public static class Field
    {
        public static BraviLor.SDK.Archetypes.Access.Shape<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState, BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent>();
        /// <summary>
        /// Each descriptor pairs the mixin with SpawnerStateComponent, a value type and the
        /// matching Fields entry. Keep each type argument in step with its property's type above.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState, BraviLor.Api.Idents.AreaId> Area { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState, BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent, BraviLor.Api.Idents.AreaId>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent.Fields.Area);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState, int> LevelOffset { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState, BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent, int>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent.Fields.LevelOffset);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState, BraviLor.Relay.Common.Oblivion.ECS.Values.SpawnState> State { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.SpawnerState, BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent, BraviLor.Relay.Common.Oblivion.ECS.Values.SpawnState>(BraviLor.Relay.Common.Oblivion.ECS.Components.SpawnerStateComponent.Fields.State);
    }
}
