/*
 * Exposes a scaling policy and a float level blend as a read-write view over one entity handle.
 * The struct stores only that handle, and each property read or write is passed to
 * LevelScalingAccessors together with the handle by in-reference. Generic query builders use the
 * static Field descriptors, which are tied to ScalingComponent fields. ObserveCreated and
 * ObserveDeleted register handlers under the same component set that the IArchetypeQueryable view
 * reports.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

/// <summary>
/// The session's shared <see cref="ScalingPolicy"/> and <see cref="LevelBlend"/>,
/// carried as a mixin on the <see cref="World"/> entity.
/// </summary>
[ArchetypeMixin(Replication.Everyone)]
[ExplicitComponent(typeof(ScalingComponent))]
[Extends(typeof(World))]
public readonly struct LevelScaling : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only state; copies of the struct hold the same handle, so their property calls reach the
    /// accessors with the same entity.
    /// </summary>
    private readonly EntityHandle _handle;

    public ScalingPolicy Policy
    {
        get => LevelScalingAccessors.GetPolicy(in _handle);
        set => LevelScalingAccessors.SetPolicy(in _handle, value);
    }

    public float LevelBlend
    {
        get => LevelScalingAccessors.GetLevelBlend(in _handle);
        set => LevelScalingAccessors.SetLevelBlend(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public LevelScaling(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        // Besides the constructor, init is the only way to set the readonly handle, letting query
        // code build a view with object-initializer syntax.
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => LevelScalingAccessors.Components;

    /// <summary>
    /// Returns a copy holding the same handle, since the handle is the struct's only state.
    /// </summary>
    public LevelScaling Keep() => this;

    /// <summary>
    /// Field access for the generic query builders: the whole shape, and each
    /// field's typed descriptor.
    /// </summary>
    public static class Field
    {
        /// <summary>The shape descriptor; the filter's anchor.</summary>
        public static Shape<LevelScaling> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<LevelScaling, ScalingComponent>();
        /// <summary>
        /// Each value descriptor pairs this shape with a field id from ScalingComponent, giving the
        /// query builders a typed handle on that one field.
        /// </summary>
        public static Value<LevelScaling, ScalingPolicy> Policy { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<LevelScaling, ScalingComponent, ScalingPolicy>(ScalingComponent.Fields.Policy);
        public static Value<LevelScaling, float> LevelBlend { get; } = BraviLor.SDK.Archetypes.Access.Value.Of<LevelScaling, ScalingComponent, float>(ScalingComponent.Fields.LevelBlend);
    }

    /// <summary>
    /// Both registrations are keyed by the accessors' component set, the same set that
    /// IArchetypeQueryable.Components returns.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LevelScalingAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LevelScalingAccessors.Components, handler);
}
