/*
 * Defines how a dock event crosses the relay: its message code, area scope, a SubjectOwner policy
 * keyed on the Character handle, and a decoder for its payload. No target player, area or cell is
 * ever offered. No reason is attached in either direction. TryRead decodes the fields strictly in
 * sequence, so their order must match what the sender put.
 */
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Generated contract for NetworkedEvent Dock.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] // Hides from Intellisense
public sealed class DockEventContract : INetworkedEventContract<DockEvent>
{
    /// <summary>
    /// The relay code is the manifest's dock code shifted by the shared manifest offset.
    /// </summary>
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.DockEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.SubjectOwner;
    public EntityHandle? Subject(in DockEvent networkEvent) => EntityHandle.Of(networkEvent.Character);

    public PlayerId Target(in DockEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in DockEvent networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in DockEvent networkEvent, out FullCellId cell)
    {
        cell = default;
        return false;
    }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out DockEvent networkEvent)
    {
        // Assigned first so the out value is defined when an entity read fails and the method
        // returns false early.
        networkEvent = default;
        if (!entities.TryRead<Character>(reader, out var Character_, "DockEvent", "Character")) return false;
        if (!entities.TryRead<Furniture>(reader, out var Furniture_, "DockEvent", "Furniture")) return false;
        // Any byte 0–255 is cast to SitSleepState without a range check.
        var SitSleepState_ = (SitSleepState)reader.GetByte();
        var MarkerNumber_ = reader.GetUInt();
        var MarkerIndex_ = reader.GetUInt();
        var HorseEntryPoint_ = reader.GetUInt();
        networkEvent = new DockEvent
        {
            Character = Character_,
            Furniture = Furniture_,
            SitSleepState = SitSleepState_,
            MarkerNumber = MarkerNumber_,
            MarkerIndex = MarkerIndex_,
            HorseEntryPoint = HorseEntryPoint_
        };
        return true;
    }

    /// <summary>
    /// Writes nothing, so ReadReason must consume nothing.
    /// </summary>
    public void WriteReason(NetDataWriter writer, object? reason) {}

    public object? ReadReason(NetDataReader reader) => null;
}
