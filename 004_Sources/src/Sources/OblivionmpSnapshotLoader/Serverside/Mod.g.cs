using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Text.Json;
using BraviLor.SDK.Mods;

namespace OblivionMp.SnapshotLoader.Serverside;

partial class Mod
{
    void IModEntry.SetModDirectory(string directory) => ModDirectory = directory;

    void IModEntry.Init()
    {
        services.RegisterSingleton(LoadSeedLoaderConfig());
        Init();
    }

    /// <summary>The [ModConfig] file from the mod's directory, or the defaults without one.</summary>
    private SeedLoaderConfig LoadSeedLoaderConfig()
    {
        string path = Path.Combine(ModDirectory, "config.json");
        return File.Exists(path)
            ? JsonSerializer.Deserialize(File.ReadAllText(path), WorldSnapshotJsonContext.Default.SeedLoaderConfig) ?? new()
            : new();
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;

        [ModuleInitializer]
        public static void Register()
        {
            if (_registered)
                return;

            _registered = true;
            ModEntryRegistry.Declare<Mod>();
        }
    }
}
