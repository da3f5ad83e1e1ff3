/*
 * Maps a sequence change event onto a global, server-authoritative relay message with no subject
 * entity, target player, area or cell. The payload is a reference id and a sequence string. A
 * rejection reason can travel with it as a flag byte followed by an int.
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
public sealed class SequenceChangeEventContract : INetworkedEventContract<SequenceChangeEvent>
{
  public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.SequenceChangeEventCode + NetworkedEventManifest.Offset);
  public EventScope Scope => EventScope.Global;
  public Policy Policy => Policy.ServerAuthoritative;

  public EntityHandle? Subject(in SequenceChangeEvent networkEvent) => null;

  public PlayerId Target(in SequenceChangeEvent networkEvent) => PlayerId.Invalid;

  public bool TryArea(in SequenceChangeEvent networkEvent, out AreaId area)
  {
    area = default;
    return false;
  }

  public bool TryCell(in SequenceChangeEvent networkEvent, out FullCellId cell)
  {
    cell = default;
    return false;
  }

  public bool TryRead(
    INetworkedEventEntityReader entities,
    NetDataReader reader,
    out SequenceChangeEvent networkEvent)
  {
    networkEvent = default;
    var refId = reader.GetUInt();
    var sequence = reader.GetString();
    // No entity lookup happens here, so a read returns true once the uint id and then the string
    // are consumed.
    networkEvent = new SequenceChangeEvent { RefId = refId, Sequence = sequence };
    return true;
  }

  public void WriteReason(NetDataWriter writer, object? reason)
  {
    // Any other reason, null included, writes only the 0 flag, which ReadReason turns back into
    // null; an int follows only after a 1, so reader and writer stay in step.
    if (reason is SequenceChangeReject value)
    {
      writer.Put((byte)1);
      writer.Put((int)value);
    }
    else
    {
      writer.Put((byte)0);
    }
  }

  public object? ReadReason(NetDataReader reader) => reader.GetByte() == 1 ? (SequenceChangeReject)reader.GetInt() : null;
}
