/*
 * Carries a character's consumption of an item across the relay at area scope, open to any sender.
 * TryRead requires a Character entity, then reads a NetworkFormId for the item and one byte for
 * the kind, and the character also serves as the subject. No target player, area or cell is
 * supplied, and the contract puts no rejection reason on the wire.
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

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class PlayerConsumeEventContract : INetworkedEventContract<PlayerConsumeEvent>
{
    public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.PlayerConsumeEventCode + NetworkedEventManifest.Offset);
    public EventScope Scope => EventScope.Area;
    public Policy Policy => Policy.Anyone;

    public EntityHandle? Subject(in PlayerConsumeEvent networkEvent) => EntityHandle.Of(networkEvent.Character);
    public PlayerId Target(in PlayerConsumeEvent networkEvent) => PlayerId.Invalid;
    public bool TryArea(in PlayerConsumeEvent networkEvent, out AreaId area) { area = default; return false; }
    public bool TryCell(in PlayerConsumeEvent networkEvent, out FullCellId cell) { cell = default; return false; }

    public bool TryRead(INetworkedEventEntityReader entities, NetDataReader reader, out PlayerConsumeEvent networkEvent)
    {
        networkEvent = default;
        // Unlike the lock contracts, the entity is read as Character rather than MainCharacter; a
        // failed read returns false before the item is touched.
        if (!entities.TryRead<Character>(reader, out var character, nameof(PlayerConsumeEvent), nameof(PlayerConsumeEvent.Character)))
            return false;
        var item = reader.Get<NetworkFormId>();
        var kind = (ConsumeKind)reader.GetByte();
        networkEvent = new PlayerConsumeEvent { Character = character, Item = item, Kind = kind };
        return true;
    }

    public void WriteReason(NetDataWriter writer, object reason) { }
    public object? ReadReason(NetDataReader reader) => null;
}
