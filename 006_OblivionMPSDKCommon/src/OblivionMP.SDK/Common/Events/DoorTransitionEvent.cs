/*
 * Defines how a door transition event crosses the relay: cell scope, a SubjectOwner policy, a
 * payload decoder and a typed reject reason. The actor is optional, so Subject yields null when
 * none was sent. No target player, area or cell is offered. A reason travels as a flag byte,
 * followed by an int only when the reason is a DoorTransitionReject; ReadReason mirrors that
 * layout.
 */
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Generated contract for NetworkedEvent DoorTransition.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] // Hides from Intellisense
public sealed class DoorTransitionEventContract : INetworkedEventContract<DoorTransitionEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.DoorTransitionEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.SubjectOwner;
    public EntityHandle? Subject(in DoorTransitionEvent networkEvent) => networkEvent.Actor is { } Actor_ ? EntityHandle.Of(Actor_) : null;

    public PlayerId Target(in DoorTransitionEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in DoorTransitionEvent networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in DoorTransitionEvent networkEvent, out FullCellId cell)
    {
        cell = default;
        return false;
    }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out DoorTransitionEvent networkEvent)
    {
        networkEvent = default;
        // An absent actor is accepted here; only a failed read stops decoding.
        if (!entities.TryReadOptional<MainCharacter>(reader, out var Actor_, "DoorTransitionEvent", "Actor")) return false;
        var RefId_ = reader.GetUInt();
        // Both enum bytes are cast without range checks.
        var Transition_ = (DoorTransition)reader.GetByte();
        var Source_ = (DoorTransitionSource)reader.GetByte();
        networkEvent = new DoorTransitionEvent
        {
            Actor = Actor_,
            RefId = RefId_,
            Transition = Transition_,
            Source = Source_
        };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object? reason)
    {
        // Any other reason, including null, falls through and writes only the 0 flag.
        if (reason is DoorTransitionReject result)
        {
            writer.Put((byte)1);
            writer.Put((int)result);
            return;
        }
        writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
    {
        // Example: a reject whose underlying value is 2 arrives as byte 1 then int 2 and comes
        // back as (DoorTransitionReject)2. Any flag other than 1 returns null without reading an
        // int.
        if (reader.GetByte() != 1) return null;
        return (DoorTransitionReject)reader.GetInt();
    }
}
