namespace OblivionMpCSharpMod.Interpolation;

/// <summary>Angles in radians.</summary>
internal static class AngleMath
{
    /// <summary>From <paramref name="from"/> towards <paramref name="to"/> the short way round.</summary>
    public static float Lerp(float from, float to, float t) => from + MathF.IEEERemainder(to - from, MathF.Tau) * t;
}
