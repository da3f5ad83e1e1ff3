/*
 * Wraps SequenceComponent, which stores one NativeString64 value, LastFinished, for an entity. The
 * getter and setter forward the stored handle to SequenceAccessors, and Field.LastFinished binds
 * that value to the component's field token. ObserveCreated and ObserveDeleted register handlers
 * against the accessor's component set.
 */
using BraviLor.Native.Container;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using static BraviLor.SDK.Attributes.Replication;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
/**
 * FormRef string id of the most recently finished TES4Sequence. A bounded *last* value, not a
 * run history.
 */
[ArchetypeMixin(Both), ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.SequenceComponent))]
public readonly struct Sequence : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// Only state; every read and write goes through it.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// A NativeString64 is a fixed-size value type, so each set replaces the whole stored value.
    /// </summary>
    public NativeString64 LastFinished
    {
        get => SequenceAccessors.GetLastFinished(in _handle);
        set => SequenceAccessors.SetLastFinished(in _handle, value);
    }

    public static class Field
    {
        public static Shape<Sequence> All { get; }
            = Shape.Of<Sequence, BraviLor.Relay.Common.Oblivion.ECS.Components.SequenceComponent>();

        /// <summary>
        /// Built from SequenceComponent.Fields.LastFinished, so it must name the same field the
        /// property above reads.
        /// </summary>
        public static Value<Sequence, NativeString64> LastFinished { get; }
            = Value.Of<Sequence, BraviLor.Relay.Common.Oblivion.ECS.Components.SequenceComponent, NativeString64>(BraviLor.Relay.Common.Oblivion.ECS.Components.SequenceComponent.Fields.LastFinished);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Sequence(EntityHandle handle) => _handle = handle;
    /// <summary>
    /// Lets query code assign the handle in an object initializer instead of calling the hidden
    /// constructor.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => SequenceAccessors.Components;

    public Sequence Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(SequenceAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(SequenceAccessors.Components, handler);
}
