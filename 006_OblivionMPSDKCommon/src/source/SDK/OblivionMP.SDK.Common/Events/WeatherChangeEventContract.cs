/*
 * Maps a weather change onto an area-scoped, server-authoritative relay message with no subject
 * entity or target player. The area entity is read first, and its AreaId routes the event. The
 * rest of the payload gives the weather as a FormId and a float transition ratio.
 */
using System.ComponentModel;
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;

namespace OblivionMP.SDK.Common.Events;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class WeatherChangeEventContract : INetworkedEventContract<WeatherChangeEvent>
{
  public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.WeatherChangeEventCode + NetworkedEventManifest.Offset);
  public EventScope Scope => EventScope.Area;
  public Policy Policy => Policy.ServerAuthoritative;

  public EntityHandle? Subject(in WeatherChangeEvent networkEvent) => null;

  public PlayerId Target(in WeatherChangeEvent networkEvent) => PlayerId.Invalid;

  public bool TryArea(in WeatherChangeEvent networkEvent, out AreaId area)
  {
    // TryArea returns true unconditionally, taking the id from the event's Area entity.
    area = networkEvent.Area.AreaId;
    return true;
  }

  public bool TryCell(in WeatherChangeEvent networkEvent, out FullCellId cell)
  {
    cell = default;
    return false;
  }

  public bool TryRead(
    INetworkedEventEntityReader entities,
    NetDataReader reader,
    out WeatherChangeEvent networkEvent)
  {
    networkEvent = default;
    // If the area cannot be resolved, false is returned and neither the FormId nor the ratio is
    // read.
    if (!entities.TryRead<Area>(
          reader,
          out var area,
          nameof(WeatherChangeEvent),
          nameof(WeatherChangeEvent.Area)))
    {
      return false;
    }

    var weatherFormId = reader.Get<FormId>();
    var transitionRatio = reader.GetFloat();
    networkEvent = new WeatherChangeEvent
      { Area = area, WeatherFormId = weatherFormId, TransitionRatio = transitionRatio };
    return true;
  }

  /// <summary>
  /// No reason bytes are written or read for this event, so both methods leave the stream
  /// untouched.
  /// </summary>
  public void WriteReason(NetDataWriter writer, object? reason)
  {
  }

  public object? ReadReason(NetDataReader reader) => null;
}
