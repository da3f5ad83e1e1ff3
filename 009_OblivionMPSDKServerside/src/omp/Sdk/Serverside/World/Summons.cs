/*
 * Looks up a live summon by the requesting player and that player's request id, scanning every
 * ServerSummon entity in order.
 */
using BraviLor.Api.Idents;
using BraviLor.SDK.Server.Entities;
using OblivionMp.Sdk.Common.Archetypes;

namespace OblivionMp.Sdk.Serverside.World;

internal sealed class Summons
{
    private readonly IEntities _entities;
    public Summons(IEntities entities) { _entities = entities; }

    public bool TryFind(PlayerId requester, uint requestId, out ServerSummon summon)
    {
        foreach (ServerSummon s in _entities.Query<ServerSummon>())
        {
            // Both requester and request id must match, and the first match wins.
            if (s.Requester != requester || s.RequestId != requestId) continue;
            summon = s;
            return true;
        }
        summon = default;
        return false;
    }
}
