/*
 * Exposes an entity's ScalingComponent, which holds a ScalingPolicy and a float LevelBlend,
 * through a handle-only struct linked to World by the Extends attribute. Reads and writes go to
 * LevelScalingAccessors with the handle passed by in. The nested Field class builds a descriptor
 * for the whole component and one for each field.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[Extends(typeof(World), "")]
[ExplicitComponent(typeof(ScalingComponent))]
public readonly struct LevelScaling : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    /// <summary>
    /// Read and written through the handle, so the setter can exist on a readonly struct.
    /// </summary>
    public ScalingPolicy Policy
    {
        get => LevelScalingAccessors.GetPolicy(in _handle);
        set => LevelScalingAccessors.SetPolicy(in _handle, value);
    }

    /// <summary>
    /// There is no range check here; any float, including NaN, is passed straight to the accessor.
    /// </summary>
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
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// The same set serves as the key when handlers are registered in the create and delete
    /// registries.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => LevelScalingAccessors.Components;

    public LevelScaling Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(LevelScalingAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(LevelScalingAccessors.Components, handler);

    public static class Field
    {
        /// <summary>
        /// Shape descriptor for all of ScalingComponent; the two Value descriptors below each name
        /// one of its fields.
        /// </summary>
        public static Shape<LevelScaling> All { get; } = Shape.Of<LevelScaling, ScalingComponent>();
        public static Value<LevelScaling, ScalingPolicy> Policy { get; } = Value.Of<LevelScaling, ScalingComponent, ScalingPolicy>(ScalingComponent.Fields.Policy);
        public static Value<LevelScaling, float> LevelBlend { get; } = Value.Of<LevelScaling, ScalingComponent, float>(ScalingComponent.Fields.LevelBlend);
    }
}
