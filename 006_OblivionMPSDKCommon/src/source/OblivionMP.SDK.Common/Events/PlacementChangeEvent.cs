/*
 * Reads a server-authoritative placement update for a world reference, broadcast at cell scope. No
 * entity is read: the layout is a uint reference id, a FullCellId, a Vector3 read through its
 * Deserialize extension, and then a single float for rotation. There is no subject or target
 * player, and TryCell reports no cell, so the cell that is read is kept only inside the event.
 */
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Extensions;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;
using System.Numerics;

namespace OblivionMP.SDK.Common.Events;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class PlacementChangeEventContract : INetworkedEventContract<PlacementChangeEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.PlacementChangeEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.ServerAuthoritative;

    public EntityHandle? Subject(in PlacementChangeEvent networkEvent) => null;
    public PlayerId Target(in PlacementChangeEvent networkEvent) => PlayerId.Invalid;
    public bool TryArea(in PlacementChangeEvent networkEvent, out AreaId area) { area = default; return false; }
    public bool TryCell(in PlacementChangeEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out PlacementChangeEvent networkEvent)
    {
        networkEvent = default;
        var refId = reader.GetUInt();
        var cell = reader.Get<FullCellId>();
        // Deserialize is called on the local vector, so the vector's bytes are consumed from the
        // reader between the cell and the rotation.
        var position = default(Vector3);
        position.Deserialize(reader);
        // Only one float follows for rotation, so this layout holds no other rotation components.
        var rotation = reader.GetFloat();
        networkEvent = new PlacementChangeEvent { RefId = refId, Cell = cell, Position = position, Rotation = rotation };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is PlacementChangeReject r) { writer.Put((byte)1); writer.Put((int)r); } else writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
        => reader.GetByte() == 1 ? (PlacementChangeReject)reader.GetInt() : null;
}
