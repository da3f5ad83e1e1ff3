namespace OblivionMpCSharpMod.Interpolation;

/// <summary>How remote entities are interpolated between the values the relay sends.</summary>
internal sealed class InterpolationSettings
{
    /// <summary>When off, remote entities show the newest value received.</summary>
    public bool InterpolationEnabled { get; set; } = true;

    /// <summary>How far behind the newest value remote entities are shown, so there is a value on both sides.</summary>
    public double InterpolationDelaySeconds { get; set; } = 0.1;

    /// <summary>A jump between two values farther than this is a teleport: shown at once, not interpolated.</summary>
    public double TeleportDistanceThreshold { get; set; } = 1000;
}
