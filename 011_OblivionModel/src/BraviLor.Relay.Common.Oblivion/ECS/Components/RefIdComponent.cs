/*
 * Wraps a single unsigned reference id as a component that the attributes mark for generated
 * network serialization in both directions, native layout without generated bounds checks, and
 * saving.
 */
using LiteNetLib.Utils;
using BraviLor.Api;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Serialization;
using BraviLor.Native;


namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent(SerializableMode.Deserialize | SerializableMode.Serialize)]
[NativeComponent(inGeneratedBoundsCheck: false)]
[DeriveSavableComponent]
public partial struct RefIdComponent
{
  [BraviLor.Api.Multiplayer.Generators.TrackChanges]
  private uint _refId;

  /// <summary>
  /// Stores the given id as is, with no range check, so zero is accepted like any other value.
  /// </summary>
  public RefIdComponent(uint refId)
  {
    _refId = refId;
  }
}
