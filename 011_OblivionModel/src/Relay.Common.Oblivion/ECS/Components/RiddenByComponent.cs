/*
 * Holds, for an NPC entity, who rides it as a player identifier plus an unsigned numeric reference
 * id. The struct is marked server-authoritative and flagged for networked serialization with
 * change-set support, and both properties carry reference-type and bitfield attributes that
 * configure how they are packed.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.Generators;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Common.Game;
using Friflo.Engine.ECS;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[EditorBrowsable( EditorBrowsableState.Never ), DeriveINetworkedComponent( SerializableMode.NetworkedComponent | SerializableMode.ChangeSetImplementation )]
public partial struct RiddenByComponent : IServerAuthoritative
{
    /// <summary>Identifies who rides this NPC (player or NPC pilot). Use <see cref="Idents.PlayerId.Unassigned"/> when none.</summary>
    [ReferenceType( typeof( Player ) )]
    [Bitfield( BitfieldSettings.Api )]
    public partial PlayerId Rider { get; set; }

    /// <summary>
    /// Kept next to Rider as an unsigned 32-bit value and packed with the same bitfield settings.
    /// </summary>
    [ReferenceType( typeof( RiddenByComponent ) )]
    [Bitfield( BitfieldSettings.Api )]
    public partial uint RiderRefId { get; set; }
}
