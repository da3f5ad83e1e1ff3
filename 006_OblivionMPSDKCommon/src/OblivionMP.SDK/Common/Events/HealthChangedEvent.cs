/*
 * Carries a health change across the relay with cell scope and the Anyone policy, so no subject
 * entity is named and Subject returns null. The payload is an optional attacker, a required victim
 * read as Vitals, then a float amount, in that order. No target, area or cell is offered, and no
 * reason bytes are written or read.
 */
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using System.ComponentModel;

namespace OblivionMP.SDK.Common.Events;

/// <summary>
/// Generated contract for NetworkedEvent HealthChanged.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)] // Hides from Intellisense
public sealed class HealthChangedEventContract : INetworkedEventContract<HealthChangedEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.HealthChangedEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Cell;
    public Policy Policy => Policy.Anyone;
    public EntityHandle? Subject(in HealthChangedEvent networkEvent) => null;

    public PlayerId Target(in HealthChangedEvent networkEvent) => PlayerId.Invalid;

    public bool TryArea(in HealthChangedEvent networkEvent, out AreaId area)
    {
        area = default;
        return false;
    }

    public bool TryCell(in HealthChangedEvent networkEvent, out FullCellId cell)
    {
        cell = default;
        return false;
    }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out HealthChangedEvent networkEvent)
    {
        networkEvent = default;
        // A missing attacker is allowed, but a failed victim read ends decoding with false.
        if (!entities.TryReadOptional<Character>(reader, out var Attacker_, "HealthChangedEvent", "Attacker")) return false;
        if (!entities.TryRead<Vitals>(reader, out var Victim_, "HealthChangedEvent", "Victim")) return false;
        // Amount is taken as read; its sign and magnitude are not checked here.
        var Amount_ = reader.GetFloat();
        networkEvent = new HealthChangedEvent
        {
            Attacker = Attacker_,
            Victim = Victim_,
            Amount = Amount_
        };
        return true;
    }

    /// <summary>
    /// Writes nothing; ReadReason likewise consumes nothing.
    /// </summary>
    public void WriteReason(NetDataWriter writer, object? reason) {}

    public object? ReadReason(NetDataReader reader) => null;
}
