/*
 * Carries a horse mount request across the relay: cell scope, the rider as subject for the
 * SubjectOwner policy, and a payload of rider (Character) then horse (Npc). No target, area or
 * cell is offered. Unlike the dismount event, it can return a HorseMountReject reason, encoded as
 * a flag byte followed by an int only when present.
 */
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Generated contract for NetworkedEvent HorseMountRequested.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] // Hides from Intellisense
public sealed class HorseMountRequestedEventContract : INetworkedEventContract<HorseMountRequestedEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.HorseMountRequestedEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.SubjectOwner;
    public EntityHandle? Subject(in HorseMountRequestedEvent networkEvent) => EntityHandle.Of(networkEvent.Rider);

    public PlayerId Target(in HorseMountRequestedEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in HorseMountRequestedEvent networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in HorseMountRequestedEvent networkEvent, out FullCellId cell)
    {
        cell = default;
        return false;
    }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out HorseMountRequestedEvent networkEvent)
    {
        networkEvent = default;
        if (!entities.TryRead<Character>(reader, out var Rider_, "HorseMountRequestedEvent", "Rider")) return false;
        // A failed horse read discards the rider already decoded and returns false.
        if (!entities.TryRead<Npc>(reader, out var Horse_, "HorseMountRequestedEvent", "Horse")) return false;
        networkEvent = new HorseMountRequestedEvent
        {
            Rider = Rider_,
            Horse = Horse_
        };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object? reason)
    {
        // A null reason, or one of another type, writes only the 0 flag.
        if (reason is HorseMountReject result)
        {
            writer.Put((byte)1);
            writer.Put((int)result);
            return;
        }
        writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
    {
        // Example: bytes 1 then 4 decode to (HorseMountReject)4. A flag of 0 returns null and
        // leaves the int unread, matching WriteReason.
        if (reader.GetByte() != 1) return null;
        return (HorseMountReject)reader.GetInt();
    }
}
