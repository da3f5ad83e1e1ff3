/*
 * Maps a spell cast onto a cell-scoped, subject-owner relay message whose subject is the casting
 * character. The payload is the caster, resolved through the entity reader, followed by the spell
 * as a NetworkFormId. No target player, area, cell or rejection reason is carried.
 */
using System.ComponentModel;
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;

namespace OblivionMP.SDK.Common.Events;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class SpellCastEventContract : INetworkedEventContract<SpellCastEvent>
{
  public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.SpellCastEventCode + NetworkedEventManifest.Offset);
  public EventScope Scope => EventScope.Cell;
  public Policy Policy => Policy.SubjectOwner;

  public EntityHandle? Subject(in SpellCastEvent networkEvent) => EntityHandle.Of(networkEvent.Caster);

  public PlayerId Target(in SpellCastEvent networkEvent) => PlayerId.Invalid;

  public bool TryArea(in SpellCastEvent networkEvent, out AreaId area)
  {
    area = default;
    return false;
  }

  public bool TryCell(in SpellCastEvent networkEvent, out FullCellId cell)
  {
    cell = default;
    return false;
  }

  public bool TryRead(
    INetworkedEventEntityReader entities,
    NetDataReader reader,
    out SpellCastEvent networkEvent)
  {
    networkEvent = default;
    // This file has no using for the archetypes namespace, so Archetypes.Character is found
    // through the enclosing OblivionMP.SDK.Common namespace. If the caster fails to resolve, the
    // spell id is left unread and false is returned.
    if (!entities.TryRead<Archetypes.Character>(
          reader,
          out var caster,
          nameof(SpellCastEvent),
          nameof(SpellCastEvent.Caster)))
    {
      return false;
    }

    var spell = reader.Get<NetworkFormId>();
    networkEvent = new SpellCastEvent { Caster = caster, Spell = spell };
    return true;
  }

  public void WriteReason(NetDataWriter writer, object? reason)
  {
  }

  public object? ReadReason(NetDataReader reader) => null;
}
