/*
 * Reads a server-authoritative presence update that sets one flag on a world reference, delivered
 * at cell scope. The wire layout is a uint reference id, a PresenceFlag as one byte and a bool
 * value; no entity, subject, target, area or cell is derived from it. Rejections follow the shared
 * pattern of a tag byte 1 followed by a PresenceChangeReject int, or a lone 0.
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

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class PresenceChangeEventContract : INetworkedEventContract<PresenceChangeEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.PresenceChangeEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.ServerAuthoritative;

    public EntityHandle? Subject(in PresenceChangeEvent networkEvent) => null;
    public PlayerId Target(in PresenceChangeEvent networkEvent) => PlayerId.Invalid;
    public bool TryArea(in PresenceChangeEvent networkEvent, out AreaId area) { area = default; return false; }
    public bool TryCell(in PresenceChangeEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out PresenceChangeEvent networkEvent)
    {
        networkEvent = default;
        var refId = reader.GetUInt();
        // Each message sets a single flag to a single value, so changing two flags takes two
        // events.
        var flag = (PresenceFlag)reader.GetByte();
        var value = reader.GetBool();
        networkEvent = new PresenceChangeEvent { RefId = refId, Flag = flag, Value = value };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is PresenceChangeReject r) { writer.Put((byte)1); writer.Put((int)r); } else writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
        => reader.GetByte() == 1 ? (PresenceChangeReject)reader.GetInt() : null;
}
