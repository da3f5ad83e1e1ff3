using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside;

/// <summary>
/// Sets the session's damage difficulty on the world - one tier for damage dealt and one for damage
/// taken.
/// </summary>
public sealed class SessionDifficulty(IEntities entities)
{
    /// <summary>
    /// Sets the session's one damage pair: <paramref name="damageDealt"/> scales the player's attacks,
    /// <paramref name="damageTaken"/> their incoming damage.
    /// </summary>
    public void Set(DifficultyTier damageDealt, DifficultyTier damageTaken)
    {
        var world = entities.World;
        world.DamageDealt = damageDealt;
        world.DamageTaken = damageTaken;
    }
}
