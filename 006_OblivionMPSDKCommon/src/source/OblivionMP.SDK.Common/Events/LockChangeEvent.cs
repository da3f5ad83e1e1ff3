/*
 * Describes how a lock-state change travels over the relay: a fixed message code, cell scope, an
 * open policy, an optional main-character subject and the wire layout that is read back into a
 * LockChangeEvent. TryRead takes the actor, reference id, locked flag, level and source in that
 * order, so any writer must put them in the same order. Rejection reasons are written as a tag
 * byte, followed by the reject enum as an int when the tag is 1.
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

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class LockChangeEventContract : INetworkedEventContract<LockChangeEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.LockChangeEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.Anyone;

    /// <summary>
    /// A subject exists only when the actor is a MainCharacter; an absent actor or any other kind
    /// gives null.
    /// </summary>
    public EntityHandle? Subject(in LockChangeEvent networkEvent) => networkEvent.Actor is MainCharacter ch ? EntityHandle.Of(ch) : null;
    public PlayerId Target(in LockChangeEvent networkEvent) => PlayerId.Invalid;
    public bool TryArea(in LockChangeEvent networkEvent, out AreaId area) { area = default; return false; }
    public bool TryCell(in LockChangeEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out LockChangeEvent networkEvent)
    {
        networkEvent = default;
        if (!entities.TryReadOptional<MainCharacter>(reader, out var actor, nameof(LockChangeEvent), nameof(LockChangeEvent.Actor)))
            return false;
        var refId = reader.GetUInt();
        var isLocked = reader.GetBool();
        var level = reader.GetInt();
        // Only the values 0 to 255 can arrive here, because the source is read as a single byte.
        var source = (LockChangeSource)reader.GetByte();
        networkEvent = new LockChangeEvent { Actor = actor, RefId = refId, IsLocked = isLocked, Level = level, Source = source };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is LockChangeReject r) { writer.Put((byte)1); writer.Put((int)r); } else writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
        => reader.GetByte() == 1 ? (LockChangeReject)reader.GetInt() : null;
}
