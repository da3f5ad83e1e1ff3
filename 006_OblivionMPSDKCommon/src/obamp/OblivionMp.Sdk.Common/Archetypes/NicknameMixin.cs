/*
 * Exposes a player's nickname as a read-write NativeString256 view over one entity handle. Only
 * the handle is stored, and each get or set is passed to NicknameMixinAccessors with that handle
 * by in-reference. Static Field descriptors tie the shape and its single string field to
 * NicknameComponent for generic queries. ObserveCreated and ObserveDeleted register handlers keyed
 * by the accessors' component set.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using Ixdetro.Native.Container;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

/// <summary>
/// A player's nickname, carried on the Player.
/// </summary>
[ArchetypeMixin(Replication.OwnerOnly)]
[Extends(typeof(Player))]
[ExplicitComponent(typeof(NicknameComponent))]
public readonly struct NicknameMixin : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// Only state; each copy of the struct refers to the same entity.
    /// </summary>
    private readonly EntityHandle _handle;

    public NativeString256 Nickname
    {
        get => NicknameMixinAccessors.GetNickname(in _handle);
        set => NicknameMixinAccessors.SetNickname(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public NicknameMixin(EntityHandle handle)
    {
        _handle = handle;
    }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        // The init accessor is the only way, besides the constructor, to set the readonly handle.
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => NicknameMixinAccessors.Components;

    /// <summary>
    /// The copy keeps the same handle, so it reads and writes the same nickname.
    /// </summary>
    public NicknameMixin Keep() => this;

    /// <summary>Field access for the generic query builders: the whole shape, and the string field.</summary>
    public static class Field
    {
        public static Shape<NicknameMixin> All { get; } = BraviLor.SDK.Archetypes.Access.Shape.Of<NicknameMixin, NicknameComponent>();
        /// <summary>
        /// Binds the nickname field id from NicknameComponent to a typed value descriptor over this
        /// shape.
        /// </summary>
        public static Value<NicknameMixin, NativeString256> Nickname { get; } =
            BraviLor.SDK.Archetypes.Access.Value.Of<NicknameMixin, NicknameComponent, NativeString256>(NicknameComponent.Fields.Nickname);
    }

    /// <summary>
    /// Creation and deletion handlers share one key, the component set that
    /// IArchetypeQueryable.Components also returns.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(NicknameMixinAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(NicknameMixinAccessors.Components, handler);
}
