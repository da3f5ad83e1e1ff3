/*
 * Exposes the uint NextServerRefId stored in ServerRefIdsComponent through a struct named
 * ServerRefIdMark that holds only an entity handle. Its getter and setter forward that handle to
 * ServerRefIdMarkAccessors, and Field offers a descriptor for the counter. The Extends attribute
 * ties the mixin to World, and the observe methods register handlers against the accessor's
 * component set.
 */
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using System.ComponentModel;
using static BraviLor.SDK.Attributes.Replication;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;
/**
 * Singleton stamp that owns the server ref id counter.
 */
[ArchetypeMixin(Both), ExplicitComponent(typeof(BraviLor.Relay.Common.Oblivion.ECS.Components.ServerRefIdsComponent)), Extends(typeof(World))]
public readonly struct ServerRefIdMark : IArchetypeMixin, IArchetypeQueryable, IEntityShape
{
    /// <summary>
    /// Only state; copies address the same counter.
    /// </summary>
    private readonly EntityHandle _handle;

    /// <summary>
    /// Reading and storing the counter are two separate accessor calls; any step from one id to the
    /// next is up to the caller.
    /// </summary>
    public uint NextServerRefId
    {
        get => ServerRefIdMarkAccessors.GetNextServerRefId(in _handle);
        set => ServerRefIdMarkAccessors.SetNextServerRefId(in _handle, value);
    }

    public static class Field
    {
        public static Shape<ServerRefIdMark> All { get; }
            = Shape.Of<ServerRefIdMark, BraviLor.Relay.Common.Oblivion.ECS.Components.ServerRefIdsComponent>();

        /// <summary>
        /// The type parameter is ServerRefIdMark, while the component is ServerRefIdsComponent;
        /// both names must stay as written here.
        /// </summary>
        public static Value<ServerRefIdMark, uint> NextServerRefId { get; }
            = Value.Of<ServerRefIdMark, BraviLor.Relay.Common.Oblivion.ECS.Components.ServerRefIdsComponent, uint>(BraviLor.Relay.Common.Oblivion.ECS.Components.ServerRefIdsComponent.Fields.NextServerRefId);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public ServerRefIdMark(EntityHandle handle) => _handle = handle;
    /// <summary>
    /// Only this accessor and the constructor assign _handle.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle { get => _handle; init => _handle = value; }
    EntityHandle IEntityShape.Handle => _handle;
    ComponentSet IArchetypeQueryable.Components => ServerRefIdMarkAccessors.Components;

    public ServerRefIdMark Keep() => this;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler)
        => CreateHandlerRegistry.Observe(ServerRefIdMarkAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler)
        => DeleteHandlerRegistry.Observe(ServerRefIdMarkAccessors.Components, handler);
}
