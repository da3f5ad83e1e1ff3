using System.ComponentModel;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// A spawner's state: the area it is in, the level offset of what it spawns and whether it has spawned.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.All, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public partial struct SpawnerStateComponent : IServerAuthoritative
{
    private AreaId _area;
    private int _levelOffset;
    private SpawnState _state;
}
