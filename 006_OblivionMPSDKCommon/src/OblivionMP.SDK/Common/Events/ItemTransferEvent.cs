/*
 * Carries an item transfer across the relay with cell scope and the Anyone policy, so no subject
 * is named. The payload holds no entity handles. It is a cause byte, two holders, a stack, a
 * merchant ref id, a unit value, a price and a placement, read strictly in that order. No target,
 * area or cell is offered, and no reason bytes are exchanged.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Generated contract for NetworkedEvent ItemTransfer.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] // Hides from Intellisense
public sealed class ItemTransferEventContract : INetworkedEventContract<ItemTransferEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ItemTransferEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.Anyone;
    public EntityHandle? Subject(in ItemTransferEvent networkEvent) => null;

    public PlayerId Target(in ItemTransferEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in ItemTransferEvent networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in ItemTransferEvent networkEvent, out FullCellId cell)
    {
        cell = default;
        return false;
    }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ItemTransferEvent networkEvent)
    {
        networkEvent = default;
        // There is no entity read and so no failure path; TryRead always returns true and never
        // uses the entities reader.
        var Cause_ = (ItemTransferCause)reader.GetByte();
        // LiteNetLib's generic Get constructs each struct and lets it deserialize its own fields
        // from the stream.
        var From_ = reader.Get<ItemHolder>();
        var To_ = reader.Get<ItemHolder>();
        var Stack_ = reader.Get<ItemStackData>();
        var MerchantRefId_ = reader.GetUInt();
        var UnitValue_ = reader.GetInt();
        // Price is read separately from UnitValue; nothing here checks that the two agree.
        var Price_ = reader.GetInt();
        var Placement_ = reader.Get<ItemPlacement>();
        networkEvent = new ItemTransferEvent
        {
            Cause = Cause_,
            From = From_,
            To = To_,
            Stack = Stack_,
            MerchantRefId = MerchantRefId_,
            UnitValue = UnitValue_,
            Price = Price_,
            Placement = Placement_
        };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object? reason) {}

    public object? ReadReason(NetDataReader reader) => null;
}
