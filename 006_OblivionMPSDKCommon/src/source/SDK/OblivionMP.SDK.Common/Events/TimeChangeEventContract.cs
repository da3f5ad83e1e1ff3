/*
 * Maps a time change onto an area-scoped, server-authoritative relay message with no subject
 * entity or target player. The event's area entity supplies the AreaId that routes it. The payload
 * after the area is three floats: game hour, days passed and time scale.
 */
using System.ComponentModel;
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;

namespace OblivionMP.SDK.Common.Events;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class TimeChangeEventContract : INetworkedEventContract<TimeChangeEvent>
{
  public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.TimeChangeEventCode + NetworkedEventManifest.Offset);
  public EventScope Scope => EventScope.Area;
  public Policy Policy => Policy.ServerAuthoritative;

  public EntityHandle? Subject(in TimeChangeEvent networkEvent) => null;

  public PlayerId Target(in TimeChangeEvent networkEvent) => PlayerId.Invalid;

  public bool TryArea(in TimeChangeEvent networkEvent, out AreaId area)
  {
    // Unlike the cell-scoped contracts, this one reports an area, taken from the event's Area
    // entity, and returns true unconditionally.
    area = networkEvent.Area.AreaId;
    return true;
  }

  public bool TryCell(in TimeChangeEvent networkEvent, out FullCellId cell)
  {
    cell = default;
    return false;
  }

  public bool TryRead(
    INetworkedEventEntityReader entities,
    NetDataReader reader,
    out TimeChangeEvent networkEvent)
  {
    networkEvent = default;
    // An unresolved area returns false before any float is read, leaving the out value at default.
    if (!entities.TryRead<Area>(
          reader,
          out var area,
          nameof(TimeChangeEvent),
          nameof(TimeChangeEvent.Area)))
    {
      return false;
    }

    var gameHour = reader.GetFloat();
    var gameDaysPassed = reader.GetFloat();
    var timeScale = reader.GetFloat();
    networkEvent = new TimeChangeEvent
      { Area = area, GameHour = gameHour, GameDaysPassed = gameDaysPassed, TimeScale = timeScale };
    return true;
  }

  public void WriteReason(NetDataWriter writer, object? reason)
  {
  }

  public object? ReadReason(NetDataReader reader) => null;
}
