using System;

using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;

using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Server.Entities;

namespace OblivionMP.SDK.Serverside;

/// <summary>
/// Records the session scaling policy on the world's LevelScaling mixin: the policy and, when it is
/// MostAdvancedPlayerBlend, the blend between the least and most advanced main characters.
/// </summary>
public sealed class SessionScaling(IEntities entities)
{
    /// <summary>Pins the session to the least advanced main character's level.</summary>
    public void SetToLowestLevel() => SetTo(0f);

    /// <summary>Pins the session to the middle of the least and most advanced main characters.</summary>
    public void SetToMidLevel() => SetTo(0.5f);

    /// <summary>Pins the session to the most advanced main character's level.</summary>
    public void SetToHighestLevel() => SetTo(1f);

    /// <summary>
    /// Sets the blend and flips the policy to MostAdvancedPlayerBlend.
    /// Anywhere between the ends is accepted, the ends themselves included.
    /// </summary>
    public void SetTo(float levelBlend)
    {
        if (float.IsNaN(levelBlend) || levelBlend is < 0f or > 1f)
            throw new ArgumentOutOfRangeException(nameof(levelBlend), levelBlend, "The level blend must be within [0, 1].");

        var world = entities.World;

        world.SetPolicy(ScalingPolicy.BlendedLevel);
        world.SetLevelBlend(levelBlend);
    }

    /// <summary>
    /// The level a newly joining player greets with under the mixin's current policy; 0 under
    /// NormalDifficulty or when no main character has a level yet.
    /// </summary>
    public ushort CurrentLevel()
    {
        var world = entities.World;
        var policy = world.Policy;
        var levelBlend = world.LevelBlend;

        switch (policy)
        {
            case ScalingPolicy.Unset:
                return 0;
            case ScalingPolicy.BlendedLevel:
                ushort lowest = ushort.MaxValue;
                ushort highest = 0;

                foreach (var candidate in entities.Query<MainCharacter>())
                {
                    ushort level = candidate.Level;
                    if (level == 0)
                        continue;

                    lowest = Math.Min(lowest, level);
                    highest = Math.Max(highest, level);
                }

                return highest == 0 ? (ushort)0 : BlendedLevel(lowest, highest, levelBlend);
            default:
                throw new ArgumentOutOfRangeException(nameof(policy), policy, "Unhandled scaling policy.");
        }
    }

    private static ushort BlendedLevel(ushort lowest, ushort highest, float levelBlend)
    {
        var blended = (int)Math.Round(lowest + (highest - lowest) * levelBlend, MidpointRounding.AwayFromZero);
        return (ushort)Math.Max(1, blended);
    }
}
