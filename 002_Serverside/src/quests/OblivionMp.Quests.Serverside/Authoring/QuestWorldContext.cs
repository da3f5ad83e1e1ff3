using OblivionMp.Quests.Serverside.World;

namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// Everything a quest may read when deciding whether the one world-audience
/// instance of itself qualifies to run. Deliberately narrower than
/// <see cref="QuestStageContext"/>: there is no audience and nothing to mutate.
/// </summary>
public sealed class QuestWorldContext
{
    private readonly WorldFlags _world;

    internal QuestWorldContext(WorldFlags world)
    {
        _world = world;
    }

    /// <summary>A session-scoped world number.</summary>
    public float GetWorldFlag(string name) => _world.Get(name);
}
