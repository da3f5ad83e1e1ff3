/*
 * Maps a shield bash onto a cell-scoped, subject-owner relay message whose subject is the
 * attacking character. Reading resolves the attacker and then the struck character through the
 * entity reader, and then takes a uint action index. The event carries no target player, area,
 * cell or rejection reason.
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
public sealed class ShieldBashEventContract : INetworkedEventContract<ShieldBashEvent>
{
  public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.ShieldBashEventCode + NetworkedEventManifest.Offset);
  public EventScope Scope => EventScope.Cell;
  public Policy Policy => Policy.SubjectOwner;

  public EntityHandle? Subject(in ShieldBashEvent networkEvent) => EntityHandle.Of(networkEvent.Attacker);

  public PlayerId Target(in ShieldBashEvent networkEvent) => PlayerId.Invalid;

  public bool TryArea(in ShieldBashEvent networkEvent, out AreaId area)
  {
    area = default;
    return false;
  }

  public bool TryCell(in ShieldBashEvent networkEvent, out FullCellId cell)
  {
    cell = default;
    return false;
  }

  public bool TryRead(
    INetworkedEventEntityReader entities,
    NetDataReader reader,
    out ShieldBashEvent networkEvent)
  {
    networkEvent = default;
    // The out value is already default, so either failed lookup can return false at once; if the
    // attacker fails, the struck character and the action index are never read.
    if (!entities.TryRead<Character>(
          reader,
          out var attacker,
          nameof(ShieldBashEvent),
          nameof(ShieldBashEvent.Attacker)))
    {
      return false;
    }

    if (!entities.TryRead<Character>(
          reader,
          out var struck,
          nameof(ShieldBashEvent),
          nameof(ShieldBashEvent.Struck)))
    {
      return false;
    }

    var actionIndex = reader.GetUInt();
    networkEvent = new ShieldBashEvent { Attacker = attacker, Struck = struck, ActionIndex = actionIndex };
    return true;
  }

  /// <summary>
  /// This method writes nothing and ReadReason reads nothing, so the two stay in step and any
  /// reason passed in is dropped.
  /// </summary>
  public void WriteReason(NetDataWriter writer, object? reason)
  {
  }

  public object? ReadReason(NetDataReader reader) => null;
}
