/*
 * Declares a networked component holding two player ids, two unsigned ids, an expiry flag with a
 * millisecond value, and two byte masks; the DeriveINetworkedComponent attribute generates field
 * serialization and a schema.
 */
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Serialization;
using BraviLor.Api.Multiplayer.Generators;

namespace BraviLor.Relay.Common.Oblivion.ECS.Components;

[DeriveINetworkedComponent(SerializableMode.Fields | SerializableMode.GenerateSchema)]
public partial struct SummonedByComponent : INetworkedComponent
{
    private byte _dirtyMask;
    private byte _apiMask;
    private PlayerId _requester;
    private PlayerId _masterPlayer;
    private uint _masterRefId;
    private uint _requestId;
    private bool _expires;
    private long _expiresAtMs;
}
