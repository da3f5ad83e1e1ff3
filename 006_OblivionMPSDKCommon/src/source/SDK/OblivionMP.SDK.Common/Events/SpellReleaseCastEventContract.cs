/*
 * Maps the release of a spell cast onto a cell-scoped, subject-owner relay message whose subject
 * is the caster. Once the caster resolves, the payload holds a staff flag, an aim direction vector
 * and a cast index. No target player, area, cell or rejection reason is carried.
 */
using System.ComponentModel;
using System.Numerics;
using LiteNetLib.Utils;
using BraviLor.Api.Idents;
using BraviLor.Api.Extensions;
using BraviLor.Api.Multiplayer.Extensions;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;

namespace OblivionMP.SDK.Common.Events;

[EditorBrowsable(EditorBrowsableState.Never)]
public sealed class SpellReleaseCastEventContract : INetworkedEventContract<SpellReleaseCastEvent>
{
  public RelayMessageCode Code => (RelayMessageCode)(NetworkedEventManifest.SpellReleaseCastEventCode + NetworkedEventManifest.Offset);
  public EventScope Scope => EventScope.Cell;
  public Policy Policy => Policy.SubjectOwner;

  public EntityHandle? Subject(in SpellReleaseCastEvent networkEvent) => EntityHandle.Of(networkEvent.Caster);

  public PlayerId Target(in SpellReleaseCastEvent networkEvent) => PlayerId.Invalid;

  public bool TryArea(in SpellReleaseCastEvent networkEvent, out AreaId area)
  {
    area = default;
    return false;
  }

  public bool TryCell(in SpellReleaseCastEvent networkEvent, out FullCellId cell)
  {
    cell = default;
    return false;
  }

  public bool TryRead(
    INetworkedEventEntityReader entities,
    NetDataReader reader,
    out SpellReleaseCastEvent networkEvent)
  {
    networkEvent = default;
    // A failed caster lookup returns false before any of the remaining fields are read.
    if (!entities.TryRead<Archetypes.Character>(
          reader,
          out var caster,
          nameof(SpellReleaseCastEvent),
          nameof(SpellReleaseCastEvent.Caster)))
    {
      return false;
    }

    var isStaff = reader.GetBool();
    // The vector is read by the Deserialize extension, between the bool staff flag and the uint
    // cast index, so that field order has to hold on both ends of the wire.
    var aimDirection = default(Vector3);
    aimDirection.Deserialize(reader);
    var castIndex = reader.GetUInt();
    networkEvent = new SpellReleaseCastEvent
      { Caster = caster, IsStaff = isStaff, AimDirection = aimDirection, CastIndex = castIndex };
    return true;
  }

  public void WriteReason(NetDataWriter writer, object? reason)
  {
  }

  public object? ReadReason(NetDataReader reader) => null;
}
