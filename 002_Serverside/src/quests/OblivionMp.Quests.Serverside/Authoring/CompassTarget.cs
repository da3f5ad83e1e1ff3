using System;

namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// Which world reference a stage's compass marker points at, optionally
/// withheld until a world flag reaches a given value.
/// </summary>
public sealed record CompassTarget(uint RefId, string GateFlag, float GateAtLeast)
{
    /// <summary>The world-flag name budget.</summary>
    private const int MaxFlagNameBytes = 63;
    /// <summary>
    /// Returns a copy of this target which only shows while the named world
    /// flag reads at least <paramref name="atLeast"/>.
    /// </summary>
    /// <param name="flag">The world flag which withholds the marker while it reads below <paramref name="atLeast"/>.</param>
    /// <param name="atLeast">The flag value at which the marker appears.</param>
    /// <exception cref="ArgumentException"><paramref name="flag"/> is empty or over the name budget.</exception>
    public CompassTarget WhenWorldFlag(string flag, float atLeast)
    {
        if (string.IsNullOrEmpty(flag))
            throw new ArgumentException("A compass gate needs a world flag name.", nameof(flag));
        if (System.Text.Encoding.UTF8.GetByteCount(flag) > MaxFlagNameBytes)
            throw new ArgumentException($"World flag name '{flag}' exceeds {MaxFlagNameBytes} UTF8 bytes.", nameof(flag));
        return this with { GateFlag = flag, GateAtLeast = atLeast };
    }

    /// <param name="refId">The placed reference the marker points at. Zero is rejected, because it means "no target".</param>
    /// <exception cref="ArgumentOutOfRangeException"><paramref name="refId"/> is zero.</exception>
    public static CompassTarget At(uint refId)
    {
        if (refId == 0)
            throw new ArgumentOutOfRangeException(nameof(refId), refId,
                "A compass target needs a placed reference, and 0 is how 'no target' is spelled.");
        return new CompassTarget(refId, string.Empty, 0f);
    }
}
