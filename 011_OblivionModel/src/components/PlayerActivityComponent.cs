/*
 * Defines an ownership-based networked component holding three player activity flags, each stored
 * in a byte field marked for bool access methods.
 */
using BraviLor.Api.Attributes;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using System.ComponentModel;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable(EditorBrowsableState.Never)]
[DeriveINetworkedComponent]
[NativeComponent(acceptsFromPeer: false, genNotifyChanged: false)]
public partial struct PlayerActivityComponent : IOwnershipBased
{
    /// <summary>
    /// Kept as a byte rather than a bool; the attribute above marks it for bool-style access, as it
    /// does for the other two flags.
    /// </summary>
    [BoolNativeAccessMethods]
    private byte _inCombat;

    [BoolNativeAccessMethods]
    private byte _inDialogue;

    [BoolNativeAccessMethods]
    private byte _detectedByOtherPlayer;
}
