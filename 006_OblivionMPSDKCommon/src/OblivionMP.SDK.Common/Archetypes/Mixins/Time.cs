/*
 * Exposes three float fields of an entity's TimeComponent: GameHour, GameDaysPassed and TimeScale.
 * The struct holds only an EntityHandle and forwards each property's get and set to TimeAccessors.
 * Every read goes back to the entity, and a set made through any copy reaches the same data. The
 * type is marked as extending the core Area archetype. Field gives one float descriptor per
 * property plus All for the component. The Observe methods register creation and deletion handlers
 * against the component set that queries use.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
namespace OblivionMP.SDK.Common.Archetypes.Mixins;
[BraviLor.SDK.Attributes.ArchetypeMixin(BraviLor.SDK.Attributes.Replication.ToGameOnly)]
[BraviLor.SDK.Attributes.ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent))]
[BraviLor.SDK.Attributes.Extends(typeof(BraviLor.SDK.Archetypes.Core.Area), "")]
public readonly struct Time : BraviLor.SDK.Archetypes.IArchetypeMixin, BraviLor.SDK.Archetypes.IArchetypeQueryable, BraviLor.SDK.Archetypes.IEntityShape
{
    /// <summary>
    /// The struct's only state; no float values are cached next to it.
    /// </summary>
    private readonly BraviLor.SDK.Entities.EntityHandle _handle;
    /// <summary>
    /// Floats are stored and returned as given; this struct enforces no range on any of the three.
    /// </summary>
    public float GameHour { get => TimeAccessors.GetGameHour(in _handle); set => TimeAccessors.SetGameHour(in _handle, value); }
    public float GameDaysPassed { get => TimeAccessors.GetGameDaysPassed(in _handle); set => TimeAccessors.SetGameDaysPassed(in _handle, value); }
    /// <summary>
    /// Each setter here calls only its own accessor. Setting TimeScale, for example, calls
    /// SetTimeScale alone and recomputes neither GameHour nor GameDaysPassed in this struct.
    /// </summary>
    public float TimeScale { get => TimeAccessors.GetTimeScale(in _handle); set => TimeAccessors.SetTimeScale(in _handle, value); }
    /// <summary>
    /// Hidden from completion but public; the handle picks the entity whose TimeComponent is
    /// exposed.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Time(BraviLor.SDK.Entities.EntityHandle handle)
    {
        _handle = handle;
    }
    /// <summary>
    /// Both interface Handle views return this one field; init permits setting it through
    /// IArchetypeQueryable.
    /// </summary>
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    BraviLor.SDK.Entities.EntityHandle BraviLor.SDK.Archetypes.IEntityShape.Handle => _handle;
    /// <summary>
    /// Shared with the Observe registrations below.
    /// </summary>
    BraviLor.SDK.Archetypes.ComponentSet BraviLor.SDK.Archetypes.IArchetypeQueryable.Components => TimeAccessors.Components;
    /// <summary>
    /// Returns a copy with the same handle.
    /// </summary>
    public Time Keep() => this;
    /// <summary>
    /// ObserveCreated and ObserveDeleted key their separate registries by the same
    /// TimeAccessors.Components set.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.CreateHandlerRegistry.Observe(TimeAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(BraviLor.SDK.Archetypes.EntityHandler handler)
        => BraviLor.SDK.Archetypes.DeleteHandlerRegistry.Observe(TimeAccessors.Components, handler);
    public static class Field
    {
        public static BraviLor.SDK.Archetypes.Access.Shape<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time, BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent>();
        /// <summary>
        /// All three descriptors share the float value type and differ only in the
        /// TimeComponent.Fields entry they bind, so pointing one at the wrong entry would still
        /// compile.
        /// </summary>
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time, float> GameHour { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time, BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent, float>(BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent.Fields.GameHour);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time, float> GameDaysPassed { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time, BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent, float>(BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent.Fields.GameDaysPassed);
        public static BraviLor.SDK.Archetypes.Access.Value<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time, float> TimeScale { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<global::OblivionMP.SDK.Common.Archetypes.Mixins.Time, BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent, float>(BraviLor.Relay.Common.Oblivion.ECS.Components.TimeComponent.Fields.TimeScale);
    }
}
