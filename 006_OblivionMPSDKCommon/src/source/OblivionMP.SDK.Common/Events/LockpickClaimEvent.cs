/*
 * Defines the relay contract for a claim on a lockpicking target, scoped to the area and open to
 * anyone. The picker must resolve to a MainCharacter entity, and it also becomes the event's
 * subject; no target player, area or cell is given. A uint reference id follows the picker, and
 * rejections are written as a tag byte plus a LockpickReject int.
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

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class LockpickClaimEventContract : INetworkedEventContract<LockpickClaimEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.LockpickClaimEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    public EntityHandle? Subject(in LockpickClaimEvent networkEvent) => EntityHandle.Of(networkEvent.Picker);
    public PlayerId Target(in LockpickClaimEvent networkEvent) => PlayerId.Invalid;
    public bool TryArea(in LockpickClaimEvent networkEvent, out AreaId area) { area = default; return false; }
    public bool TryCell(in LockpickClaimEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out LockpickClaimEvent networkEvent)
    {
        networkEvent = default;
        // Unlike the lock-change contract, the picker is required here; if the entity cannot be
        // read, the reference id is never consumed and the method returns false with the default
        // event.
        if (!entities.TryRead<MainCharacter>(reader, out var picker, nameof(LockpickClaimEvent), nameof(LockpickClaimEvent.Picker)))
            return false;
        var refId = reader.GetUInt();
        networkEvent = new LockpickClaimEvent { Picker = picker, RefId = refId };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is LockpickReject r) { writer.Put((byte)1); writer.Put((int)r); } else writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
        => reader.GetByte() == 1 ? (LockpickReject)reader.GetInt() : null;
}
