/*
 * Wraps an entity handle to read and write a single open flag stored in DoorwayComponent. Each
 * access forwards to DoorwayAccessors, and Field exposes the flag and the component shape.
 */
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.SDK;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using global::BraviLor.Native.Container;
using global::BraviLor.Relay.Common.Oblivion.ECS.Components;
using global::BraviLor.Relay.Common.Oblivion.ECS.Values;
using global::OblivionMP.SDK.Common.Archetypes.Mixins;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Uses Replication.ToEcsOnly, the same setting as the container and difficulty mixins, unlike
/// DoorFollow.
/// </summary>
[ArchetypeMixin(Replication.ToEcsOnly)]
[ExplicitComponent(typeof(DoorwayComponent))]
public readonly struct Doorway : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only state; every accessor call receives it by in-reference.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Descriptors for this mixin's component and its single field.
    /// </summary>
    public static class Field
    {
        #region Shape

        /// <summary>
        /// Shape spanning the whole component.
        /// </summary>
        public static Shape<Doorway> All { get; } =
            Shape.Of<Doorway, DoorwayComponent>();

        #endregion

        #region Values

        /// <summary>
        /// Descriptor for IsOpen. The Changes attribute on the property setter names it by its
        /// Field path.
        /// </summary>
        public static Value<Doorway, bool> IsOpen { get; } =
            Value.Of<Doorway, DoorwayComponent, bool>(
                DoorwayComponent.Fields.IsOpen);

        #endregion
    }

    #region Constructor

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public Doorway(EntityHandle handle)
    {
        // Stores the handle with no check.
        _handle = handle;
    }

    #endregion

    #region Properties

    /// <summary>
    /// The init accessor lets an object initializer set the readonly handle.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }

    /// <inheritdoc />
    EntityHandle IEntityShape.Handle => _handle;

    /// <summary>
    /// Used both for queries and by ObserveCreated and ObserveDeleted.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => DoorwayAccessors.Components;

    /// <summary>
    /// The getter and setter each make one accessor call per use, and nothing is cached.
    /// </summary>
    public bool IsOpen { get => DoorwayAccessors.GetIsOpen(in _handle); [Changes("Doorway.Field.IsOpen")] set => DoorwayAccessors.SetIsOpen(in _handle, value); }

    #endregion

    #region Conversion Methods

    /// <summary>
    /// Returns a copy that shares the same handle.
    /// </summary>
    public Doorway Keep() => this;

    #endregion

    #region Event Methods

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is created.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(DoorwayAccessors.Components, handler);

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is deleted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(DoorwayAccessors.Components, handler);

    #endregion
}
