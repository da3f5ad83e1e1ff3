/*
 * Carries a linked path points change across the relay with cell scope and the Anyone policy, so
 * Subject returns null. The payload is only a uint ref id followed by a state byte. No target,
 * area or cell is offered. A LinkedPathPointsChangeReject reason may travel with it as a flag byte
 * plus an int, and ReadReason reverses that layout.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Generated contract for NetworkedEvent LinkedPathPointsChange.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] // Hides from Intellisense
public sealed class LinkedPathPointsChangeEventContract : INetworkedEventContract<LinkedPathPointsChangeEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.LinkedPathPointsChangeEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.Anyone;
    public EntityHandle? Subject(in LinkedPathPointsChangeEvent networkEvent) => null;

    public PlayerId Target(in LinkedPathPointsChangeEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in LinkedPathPointsChangeEvent networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in LinkedPathPointsChangeEvent networkEvent, out FullCellId cell)
    {
        cell = default;
        return false;
    }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out LinkedPathPointsChangeEvent networkEvent)
    {
        networkEvent = default;
        var RefId_ = reader.GetUInt();
        // The state byte is cast to LinkedPathPoints without a range check.
        var State_ = (LinkedPathPoints)reader.GetByte();
        networkEvent = new LinkedPathPointsChangeEvent
        {
            RefId = RefId_,
            State = State_
        };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object? reason)
    {
        // Other reason types and null write just the 0 flag, which ReadReason turns back into
        // null.
        if (reason is LinkedPathPointsChangeReject result)
        {
            writer.Put((byte)1);
            writer.Put((int)result);
            return;
        }
        writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
    {
        // The int is read only after a flag of 1; for example, bytes 1 and 5 yield
        // (LinkedPathPointsChangeReject)5.
        if (reader.GetByte() != 1) return null;
        return (LinkedPathPointsChangeReject)reader.GetInt();
    }
}
