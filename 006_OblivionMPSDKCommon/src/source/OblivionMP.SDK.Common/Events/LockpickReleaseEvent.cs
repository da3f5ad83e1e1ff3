/*
 * Mirrors the claim contract for releasing a lockpicking target, with the same area scope, open
 * policy, picker subject and picker-then-reference-id layout.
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
public sealed class LockpickReleaseEventContract : INetworkedEventContract<LockpickReleaseEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.LockpickReleaseEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    /// <summary>
    /// The picker handle is always the subject, with no type check like the one in the lock-change
    /// contract.
    /// </summary>
    public EntityHandle? Subject(in LockpickReleaseEvent networkEvent) => EntityHandle.Of(networkEvent.Picker);
    public PlayerId Target(in LockpickReleaseEvent networkEvent) => PlayerId.Invalid;
    public bool TryArea(in LockpickReleaseEvent networkEvent, out AreaId area) { area = default; return false; }
    public bool TryCell(in LockpickReleaseEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out LockpickReleaseEvent networkEvent)
    {
        networkEvent = default;
        // A failed picker read stops before the reference id, leaving the default event and
        // returning false.
        if (!entities.TryRead<MainCharacter>(reader, out var picker, nameof(LockpickReleaseEvent), nameof(LockpickReleaseEvent.Picker)))
            return false;
        var refId = reader.GetUInt();
        networkEvent = new LockpickReleaseEvent { Picker = picker, RefId = refId };
        return true;
    }

    /// <summary>
    /// Releases carry no rejection reason: nothing is written, and ReadReason consumes no bytes and
    /// always yields null, so no tag byte follows on either side.
    /// </summary>
    public void WriteReason(NetDataWriter writer, object reason) { }
    public object? ReadReason(NetDataReader reader) => null;
}
