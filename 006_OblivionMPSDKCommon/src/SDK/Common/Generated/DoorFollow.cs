/*
 * Wraps an entity handle to read and write a door-follow result and the followed player's id, held
 * in DoorFollowComponent. Both properties go through DoorFollowAccessors, with the handle passed
 * by in-reference. Field exposes the same pair, plus the component shape, as descriptors.
 * ObserveCreated and ObserveDeleted register handlers keyed by the accessors' component set.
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
/// Hidden from editor browsing and declared with Replication.None, whereas the other mixins in this
/// document use Replication.ToEcsOnly.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[ArchetypeMixin(Replication.None)]
[ExplicitComponent(typeof(DoorFollowComponent))]
public readonly struct DoorFollow : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// The only state, passed to every accessor call.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Descriptors that pair this mixin with the fields of DoorFollowComponent.
    /// </summary>
    public static class Field
    {
        #region Shape

        /// <summary>
        /// Shape covering the whole component.
        /// </summary>
        public static Shape<DoorFollow> All { get; } =
            Shape.Of<DoorFollow, DoorFollowComponent>();

        #endregion

        #region Values

        /// <summary>
        /// Descriptor typed as DoorFollowResult to match the Result property.
        /// </summary>
        public static Value<DoorFollow, DoorFollowResult> Result { get; } =
            Value.Of<DoorFollow, DoorFollowComponent, DoorFollowResult>(
                DoorFollowComponent.Fields.Result);

        /// <summary>
        /// Holds a PlayerId value rather than an entity handle, matching the FollowedPlayer
        /// property.
        /// </summary>
        public static Value<DoorFollow, PlayerId> FollowedPlayer { get; } =
            Value.Of<DoorFollow, DoorFollowComponent, PlayerId>(
                DoorFollowComponent.Fields.FollowedPlayer);

        #endregion
    }

    #region Constructor

    /// <summary>
    /// Creates a new instance.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public DoorFollow(EntityHandle handle)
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
    /// The same set is used by the Observe registrations below.
    /// </summary>
    ComponentSet IArchetypeQueryable.Components => DoorFollowAccessors.Components;

    /// <summary>
    /// Reads and writes both forward to DoorFollowAccessors. The string in Changes must match the
    /// Field path.
    /// </summary>
    public DoorFollowResult Result { get => DoorFollowAccessors.GetResult(in _handle); [Changes("DoorFollow.Field.Result")] set => DoorFollowAccessors.SetResult(in _handle, value); }

    /// <summary>
    /// The setter writes through at once; the struct keeps no value.
    /// </summary>
    public PlayerId FollowedPlayer { get => DoorFollowAccessors.GetFollowedPlayer(in _handle); [Changes("DoorFollow.Field.FollowedPlayer")] set => DoorFollowAccessors.SetFollowedPlayer(in _handle, value); }

    #endregion

    #region Conversion Methods

    /// <summary>
    /// Returns a copy that holds the same handle.
    /// </summary>
    public DoorFollow Keep() => this;

    #endregion

    #region Event Methods

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is created.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(DoorFollowAccessors.Components, handler);

    /// <summary>
    /// Registers the handler to receive notifications when the archetype is deleted.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(DoorFollowAccessors.Components, handler);

    #endregion
}
