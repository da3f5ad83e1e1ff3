/*
 * Carries a horse dismount across the relay with cell scope, using the rider as the subject for
 * the SubjectOwner policy. The payload is two required entity handles, the rider as a Character
 * and the horse as an Npc, read in that order; if either fails, TryRead returns false. No target,
 * area or cell is offered, and no reason bytes are exchanged.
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
/// Generated contract for NetworkedEvent HorseDismounted.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] // Hides from Intellisense
public sealed class HorseDismountedEventContract : INetworkedEventContract<HorseDismountedEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.HorseDismountedEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.SubjectOwner;
    /// <summary>
    /// The rider is never optional, so unlike an optional actor there is no null branch here.
    /// </summary>
    public EntityHandle? Subject(in HorseDismountedEvent networkEvent) => EntityHandle.Of(networkEvent.Rider);

    public PlayerId Target(in HorseDismountedEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in HorseDismountedEvent networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in HorseDismountedEvent networkEvent, out FullCellId cell)
    {
        cell = default;
        return false;
    }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out HorseDismountedEvent networkEvent)
    {
        // Set first so the out value is defined on either early return.
        networkEvent = default;
        if (!entities.TryRead<Character>(reader, out var Rider_, "HorseDismountedEvent", "Rider")) return false;
        if (!entities.TryRead<Npc>(reader, out var Horse_, "HorseDismountedEvent", "Horse")) return false;
        networkEvent = new HorseDismountedEvent
        {
            Rider = Rider_,
            Horse = Horse_
        };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object? reason) {}

    public object? ReadReason(NetDataReader reader) => null;
}
