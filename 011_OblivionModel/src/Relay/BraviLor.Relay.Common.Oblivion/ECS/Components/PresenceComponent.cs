/*
 * Declares a partial struct holding two flags, disabled and destroyed, tagged for networking,
 * saving and native use.
 */
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Attributes;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Saves;
using BraviLor.Api.Generators;
using BraviLor.Api.Serialization;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent(SerializableMode.AutoFalseApi)]
[DeriveSavableComponent]
[NativeComponent]
public partial struct PresenceComponent : IServerAuthoritative
{
    /// <summary>
    /// Both flags are bytes rather than bool, which keeps the struct blittable.
    /// </summary>
    [BoolNativeAccessMethods] private byte _isDisabled;
    [BoolNativeAccessMethods] private byte _isDestroyed;
}
