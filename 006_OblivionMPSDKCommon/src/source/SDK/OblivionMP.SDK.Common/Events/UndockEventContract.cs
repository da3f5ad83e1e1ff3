/*
 * Maps an undock event onto a cell-scoped, subject-owner relay message. The character, resolved
 * through the entity reader, is both its subject and its only payload. The event carries no target
 * player, area, cell or rejection reason.
 */
using System.ComponentModel;
using LiteNetLib.Utils;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;

namespace OblivionMP.SDK.Common.Events;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class UndockEventContract : INetworkedEventContract<UndockEvent>
{
  public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.UndockEventCode + NetworkedEventManifest.Offset);
  public EventScope Scope => EventScope.Cell;
  public Policy Policy => Policy.SubjectOwner;

  public EntityHandle? Subject(in UndockEvent networkEvent) => EntityHandle.Of(networkEvent.Character);

  public PlayerId Target(in UndockEvent networkEvent) => PlayerId.Invalid;

  public bool TryArea(in UndockEvent networkEvent, out AreaId area)
  {
    area = default;
    return false;
  }

  public bool TryCell(in UndockEvent networkEvent, out FullCellId cell)
  {
    cell = default;
    return false;
  }

  public bool TryRead(
    INetworkedEventEntityReader entities,
    NetDataReader reader,
    out UndockEvent networkEvent)
  {
    networkEvent = default;
    // TryRead succeeds exactly when the character resolves; on failure the out value stays
    // default.
    if (!entities.TryRead<Character>(
          reader,
          out var character,
          nameof(UndockEvent),
          nameof(UndockEvent.Character)))
    {
      return false;
    }

    networkEvent = new UndockEvent { Character = character };
    return true;
  }

  /// <summary>
  /// WriteReason writes nothing and ReadReason reads nothing, so no reason bytes follow this event.
  /// </summary>
  public void WriteReason(NetDataWriter writer, object? reason)
  {
  }

  public object? ReadReason(NetDataReader reader) => null;
}
