/*
 * Exposes one entity's BaseIdComponent as a typed view. The struct holds only an EntityHandle, and
 * the BaseId property reads and writes through BaseIdMixinAccessors with that handle, so no
 * component data lives in the struct. A copy of the struct carries the same handle value. The
 * nested Field class supplies static descriptors for querying by the whole component or by its
 * BaseId field. The static Observe methods register create and delete handlers keyed by the same
 * component set that the struct reports as its Components.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[ArchetypeMixin(Replication.Both)]
[ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent))]
public readonly struct BaseIdMixin : IArchetypeMixin
{

    /// <summary>
    /// These descriptors are built once during Field's type initialization. All covers the whole
    /// component, and BaseId is bound by the component's Fields.BaseId key.
    /// </summary>
    public static class Field
    {

        public static Shape<BaseIdMixin> All { get; }

            = Shape.Of<BaseIdMixin, BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent>();

        public static Value<BaseIdMixin, BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId> BaseId { get; }

            = Value.Of<BaseIdMixin, BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent, BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId>(BraviLor.Relay.Common.Oblivion.ECS.Components.BaseIdComponent.Fields.BaseId);
    }

    private readonly EntityHandle _handle;

    public BraviLor.Relay.Common.Oblivion.ECS.Values.NetworkFormId BaseId
    {
        get => BaseIdMixinAccessors.GetBaseId(_handle);
        set => BaseIdMixinAccessors.SetBaseId(_handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public BaseIdMixin(EntityHandle handle)
    {
        _handle = handle;
    }

    /// <summary>
    /// Both handle members return the same field. Besides the constructor, the init accessor is the
    /// only way to set it.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => BaseIdMixinAccessors.Components;

    public BaseIdMixin Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(
        BaseIdMixinAccessors.Components,
        handler
    );

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(
        BaseIdMixinAccessors.Components,
        handler
    );
}
