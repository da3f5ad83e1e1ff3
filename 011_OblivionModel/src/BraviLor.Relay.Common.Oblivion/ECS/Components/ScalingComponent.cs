using System.ComponentModel;
using BraviLor.Api.Attributes;
using BraviLor.Api.Generators;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Oblivion.ECS.Values;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

/// <summary>
/// How the world scales the level of what it spawns: the policy and, for a blended level, the weight of the
/// players' levels against the base level.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent(SerializableMode.All, false)]
[NativeComponent(false, false)]
[DeriveSavableComponent]
public partial struct ScalingComponent : IServerAuthoritative
{
    private ScalingPolicy _policy;
    private float _levelBlend;
}
