namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// Where the mod's content files are.
/// </summary>
public sealed class SeedSettings(string contentFolder)
{
    public string ContentFolder { get; } = contentFolder;
}
