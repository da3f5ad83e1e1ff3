namespace OblivionMp.Quests.Serverside.Authoring;

/// <summary>
/// The range of quest stages within which one detail applies.
/// </summary>
/// <param name="AtLeast">
/// First stage at which this applies, inclusive.
/// </param>
/// <param name="Below">
/// First stage on which this no longer applies. Zero means unbounded.
/// </param>
public readonly record struct StageWindow(byte AtLeast, byte Below)
{
    public static StageWindow Always => default;

    public static StageWindow At(byte stage) => new(stage, (byte)(stage + 1));

    public static StageWindow From(byte stage) => new(stage, 0);

    public static StageWindow Until(byte stage) => new(0, stage);

    public static StageWindow Between(byte atLeast, byte below) => new(atLeast, below);
}
