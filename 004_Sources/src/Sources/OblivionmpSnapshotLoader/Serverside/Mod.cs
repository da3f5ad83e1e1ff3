using BraviLor.Api.DI;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Mods;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// The mod's entry on the server. It registers its settings and the world snapshot for the services that read them.
/// </summary>
[ModEntry]
public sealed partial class Mod(IDependencyContainer services) : IModEntry
{
    public string ModDirectory { get; private set; } = string.Empty;

    private void Init()
    {
        services.RegisterSingleton(new SeedSettings(Path.Combine(ModDirectory, "content")));
        services.RegisterSingleton<WorldSnapshot>();
    }
}
