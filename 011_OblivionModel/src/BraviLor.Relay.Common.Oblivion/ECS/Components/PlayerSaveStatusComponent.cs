using System.ComponentModel;
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// Marks a player entity for the status of the player's save; it carries no fields.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.All, false)]
[NativeComponent(false, false)]
public partial struct PlayerSaveStatusComponent : IServerAuthoritative
{
}
