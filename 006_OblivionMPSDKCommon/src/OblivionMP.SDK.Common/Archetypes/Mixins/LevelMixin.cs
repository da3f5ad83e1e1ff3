/*
 * Wraps an entity's LevelComponent so its single ushort Level field can be read and written
 * through an EntityHandle. Each access goes to LevelMixinAccessors, and the struct itself keeps
 * nothing but the handle.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(LevelComponent))]
public readonly struct LevelMixin : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// The setter works on a readonly struct because it writes through the handle into component
    /// storage, not into the struct; a ushort holds values from 0 to 65535.
    /// </summary>
    public ushort Level
    {
        get => LevelMixinAccessors.GetLevel(in _handle);
        set => LevelMixinAccessors.SetLevel(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public LevelMixin(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => LevelMixinAccessors.Components;

    /// <summary>
    /// Copies the struct, and the copy keeps the same handle.
    /// </summary>
    public LevelMixin Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LevelMixinAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LevelMixinAccessors.Components, handler);

    public static class Field
    {
        public static Shape<LevelMixin> All { get; } = Shape.Of<LevelMixin, LevelComponent>();
        /// <summary>
        /// Descriptor for the Level field, built from LevelComponent.Fields.Level.
        /// </summary>
        public static Value<LevelMixin, ushort> Level { get; } = Value.Of<LevelMixin, LevelComponent, ushort>(LevelComponent.Fields.Level);
    }
}
