/*
 * Adds an ownership-replicated fixed-size nickname to Player entities. It also makes itself
 * queryable by exposing its handle and component set. Callers can register create and delete
 * handlers keyed by that same component set.
 */
namespace OblivionMP.SDK.Common.Archetypes.Mixins;

using System.ComponentModel;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Attributes.Generated;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Archetypes.Core;

[ArchetypeMixin(Replication.OwnershipBased)]
[Extends(typeof(Player))]
[ExplicitComponent(typeof(NicknameComponent))]
public readonly partial struct NicknameMixin(EntityHandle handle) : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle = handle;

    public NativeString256 Nickname
    {
        get { return NicknameMixinAccessors.GetNickname(in _handle); }
        set { NicknameMixinAccessors.SetNickname(in _handle, value); }
    }

    /// <summary>
    /// Besides the constructor, this init accessor is the only place the readonly handle can be
    /// assigned, so query code can build an instance with an object initializer.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => NicknameMixinAccessors.Components;

    /// <summary>
    /// Returns a copy of this struct; the copy holds the same handle, so it still refers to the
    /// same entity's nickname.
    /// </summary>
    public NicknameMixin Keep() => this;

    public static class Field
    {
        public static Shape<NicknameMixin> All { get; } = Shape.Of<NicknameMixin, NicknameComponent>();

        public static Value<NicknameMixin, NativeString256>
            Nickname { get; } = Value.Of<NicknameMixin, NicknameComponent, NativeString256>(
                /* component field */ NicknameComponent.Fields.Nickname);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(NicknameMixinAccessors.Components, handler);
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(NicknameMixinAccessors.Components, handler);
}
