using JetBrains.Annotations;
using OblivionMP.SDK.Common.Archetypes;
using BraviLor.Api.Idents;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside.World;

/// <summary>
///     Lookup of live summon entities by the requester's identity and their summon request ID.
/// </summary>
[UsedImplicitly]
internal sealed class Summons
{
    #region Constructors

    public Summons(IEntities entities)
    {
        _entities = entities;
    }

    #endregion

    #region Rpc Helpers

    /// <summary>
    ///     Finds a live summon spawned for <paramref name="requester" /> under <paramref name="requestId" />.
    /// </summary>
    public bool TryFind(PlayerId requester, uint requestId, out ServerSummon summon)
    {
        using var enumerator = _entities.Query<ServerSummon>().GetEnumerator();

        while (enumerator.MoveNext())
        {
            var candidate = enumerator.Current;

            if (candidate.Requester == requester && candidate.RequestId == requestId)
            {
                summon = candidate;
                return true;
            }
        }

        summon = default;
        return false;
    }

    #endregion

    #region Fields

    private readonly IEntities _entities;

    #endregion
}
