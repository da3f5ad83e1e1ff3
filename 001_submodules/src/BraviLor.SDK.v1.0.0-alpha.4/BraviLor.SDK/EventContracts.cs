using System;
using System.ComponentModel;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using LiteNetLib.Utils;

#nullable enable

namespace BraviLor.SDK.Events;

/// <summary>
/// A wire-bindable event payload.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface INetworkedEvent
{
    /// <summary>Wire discriminator. Single source of truth for dispatch routing.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    RelayMessageCode Code { get; }

    /// <summary>Write the event payload.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    void Serialize(NetDataWriter writer);
}

/// <summary>Packet declaration: routing scope, policy and wire reading.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface INetworkedEventContract<T>
    where T : struct, INetworkedEvent
{
    /// <summary>Wire discriminator. No wire-code allocator; each packet declares its own.</summary>
    RelayMessageCode Code { get; }

    /// <summary>Who receives the packet: local-only, current area, same cell, or directed.</summary>
    EventScope Scope { get; }

    /// <summary>Strip policy consumed by declaration scanning on the server side.</summary>
    Policy Policy { get; }

    /// <summary>Entity coordinates behind <see cref="Scope"/>, or null for global/directed routing.</summary>
    EntityHandle? Subject(in T networkEvent);

    /// <summary>True when one transport routing domain owns the packet when typed delivery is local.</summary>
    bool TryArea(in T networkEvent, out AreaId area);

    /// <summary>True when one cell owns the packet when typed delivery is local.</summary>
    bool TryCell(in T networkEvent, out FullCellId cell);

    /// <summary>Directed recipient; global packets must return HostId.</summary>
    PlayerId Target(in T networkEvent);

    /// <summary>Read each entity field through the reader so the coordinator remains the host-mode memory seam.</summary>
    bool TryRead(
        INetworkedEventEntityReader entities,
        NetDataReader reader,
        out T networkEvent);

    /// <summary>Write a statically known <see cref="MissReason"/> using its constant Code.</summary>
    void WriteReason(NetDataWriter writer, object reason);

    /// <summary>Read a <see cref="MissReason"/> by the declared packet's Code, not from the wire.</summary>
    object ReadReason(NetDataReader reader);
}

/// <summary>Continuation lifecycle for an immediate typed event.</summary>
public interface INetworkedEventRaise
{
    /// <summary>Run without awaiting and await only the prediction delegate on the ECS thread.</summary>
    INetworkedEventRaise Predicting(Action prediction);

    /// <summary>Roll local prediction back behind calculation only for a Miss or failed send.</summary>
    INetworkedEventRaise Rollback(Action rollback);
}

/// <summary>Unified event access exposed as <c>networked.Events</c>.</summary>
public interface INetworkedEvents
{
    /// <summary>
    /// Raise a generated packet as the local player.
    /// </summary>
    INetworkedEventRaise Raise<T>(T networkEvent)
        where T : struct, INetworkedEvent;

    /// <summary>
    /// Raise a generated packet as an explicit origin, used by receive-side handlers to
    /// COMPLETE typed outcomes (e.g. raising the target with miss reasons) into outbound
    /// follow-up responses. The origin seeds <see cref="EventContext.From"/> so any
    /// declared Respond resolves to the right recipient.
    /// </summary>
    void RaiseAs<T>(PlayerId origin, T networkEvent)
        where T : struct, INetworkedEvent;
}

/// <summary>Contract/binder scaffolding internals the generated coordinator uses.</summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public interface INetworkedEventEntityReader
{
    /// <summary>Read one required generated archetype and optionally filter it through a child member path.</summary>
    bool TryRead<T>(NetDataReader reader, out T shape, string networkEvent, string member)
        where T : struct, IArchetypeQueryable;

    /// <summary>Read one optional generated archetype and optionally filter it through a child member path.</summary>
    bool TryReadOptional<T>(NetDataReader reader, out T? shape, string networkEvent, string member)
        where T : struct, IArchetypeQueryable;
}
