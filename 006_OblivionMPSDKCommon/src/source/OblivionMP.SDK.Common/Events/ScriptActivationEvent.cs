/*
 * Defines the relay contract for a script activation, scoped to an area and open to anyone. It is
 * the only contract in this set whose TryArea succeeds, and it hands back the area carried in the
 * event itself. An optional Character instigator comes first on the wire, followed by the area, a
 * uint reference id, the script FormId and a ulong seed.
 */
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class ScriptActivationEventContract : INetworkedEventContract<ScriptActivationEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ScriptActivationEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    /// <summary>
    /// An activation without a Character instigator has no subject.
    /// </summary>
    public EntityHandle? Subject(in ScriptActivationEvent networkEvent) => networkEvent.Instigator is Character c ? EntityHandle.Of(c) : null;
    public PlayerId Target(in ScriptActivationEvent networkEvent) => PlayerId.Invalid;
    /// <summary>
    /// Returns true unconditionally, so the area is whatever was read off the wire, including a
    /// default AreaId if that was sent.
    /// </summary>
    public bool TryArea(in ScriptActivationEvent networkEvent, out AreaId area) { area = networkEvent.Area; return true; }
    public bool TryCell(in ScriptActivationEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out ScriptActivationEvent networkEvent)
    {
        networkEvent = default;
        if (!entities.TryReadOptional<Character>(reader, out var instigator, nameof(ScriptActivationEvent), nameof(ScriptActivationEvent.Instigator)))
            return false;
        var area = reader.Get<AreaId>();
        var refId = reader.GetUInt();
        var script = reader.Get<FormId>();
        var seed = reader.GetULong();
        networkEvent = new ScriptActivationEvent { Instigator = instigator, Area = area, RefId = refId, Script = script, Seed = seed };
        return true;
    }

    /// <summary>
    /// A ScriptEventReject is written as tag byte 1 followed by its int value; any other reason
    /// object writes only a 0.
    /// </summary>
    public void WriteReason(NetDataWriter writer, object reason)
    {
        if (reason is ScriptEventReject r) { writer.Put((byte)1); writer.Put((int)r); } else writer.Put((byte)0);
    }

    public object? ReadReason(NetDataReader reader)
        => reader.GetByte() == 1 ? (ScriptEventReject)reader.GetInt() : null;
}
