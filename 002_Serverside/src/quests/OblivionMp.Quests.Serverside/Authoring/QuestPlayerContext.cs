using System.Collections.Generic;
using OblivionMp.Quests.Serverside.World;
using BraviLor.Api.Idents;

namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// Everything a quest may read when deciding whether one specific player
/// qualifies for it. Deliberately read-only.
/// </summary>
public sealed class QuestPlayerContext
{
    private readonly IReadOnlySet<(PlayerId, uint)> _completedQuests;
    private readonly WorldFlags _world;

    internal QuestPlayerContext(PlayerId player, IReadOnlySet<(PlayerId, uint)> completedQuests, WorldFlags world)
    {
        Player = player;
        _completedQuests = completedQuests;
        _world = world;
    }

    /// <summary>The player whose eligibility is being checked.</summary>
    public PlayerId Player { get; }

    /// <summary>
    /// True once the named quest has been completed by this player.
    /// </summary>
    public bool HasCompleted(string questKey)
        => _completedQuests.Contains((Player, QuestCatalog.StableId(questKey)));

    /// <summary>A session-scoped world number.</summary>
    public float GetWorldFlag(string name) => _world.Get(name);
}
