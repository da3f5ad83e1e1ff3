// Stand-in for BraviLor.Modloader: the client's mod loader. PathSettings names the mods folder ("mods" beside the client
// mod); ModLocator finds the packages in it (a folder with mod.json, its client dlls in "client"); ModLoader loads
// those dlls into the client mod's load context, starts the mod entries they declare, and loads the assemblies the
// loaded code references (so that their manifests are found). The loading phase is kept for whoever asks.
using System.Reflection;
using System.Runtime.Loader;
using BraviLor.Api.DI;
using BraviLor.Api.Loader;
using BraviLor.SDK.Mods;
using Microsoft.Extensions.Logging;

namespace BraviLor.Modloader;

public sealed class PathSettings(string modDirectory)
{
    public string ModDirectory { get; } = modDirectory;

    public string ModsDirectory => Path.Combine(ModDirectory, "mods");
}

public sealed record ClientModPackage(ModPackage Package)
{
    public const string ClientFolder = "client";

    public string ClientDirectory => Path.Combine(Package.Directory, ClientFolder);
}

public sealed class ModLocator(PathSettings paths, ILogger logger)
{
    public IReadOnlyList<ClientModPackage> LocateMods() =>
        new ModPackageLocator(logger).Locate(paths.ModsDirectory)
            .Select(p => new ClientModPackage(p))
            .Where(p => Directory.Exists(p.ClientDirectory))
            .ToList();
}

/// <summary>Whether the loader also loads mods marked for development only.</summary>
public sealed record ModLoaderSettings(bool LoadDevelopmentMods);

public enum LoadingPhase
{
    None,
    Loaded,
    Initialized,
    LateInitialized,
}

public sealed class CurrentLoadingState
{
    public LoadingPhase Phase { get; set; }
}

public sealed class LoadingPhaseManager(CurrentLoadingState state, ILogger logger)
{
    public void Enter(LoadingPhase phase)
    {
        state.Phase = phase;
        logger.LogDebug("Mod loading phase: {Phase}", phase);
    }
}

public sealed class ModLoader(IReadOnlyList<ClientModPackage> packages, LoadingPhaseManager phases, ILogger logger)
{
    private readonly List<(Assembly Assembly, ClientModPackage Package)> _loaded = new();
    private readonly List<IModEntry> _entries = new();

    public IReadOnlyList<IModEntry> Entries => _entries;

    public void LoadMods()
    {
        var context = AssemblyLoadContext.GetLoadContext(typeof(ModLoader).Assembly) ?? AssemblyLoadContext.Default;
        foreach (var package in packages)
        {
            foreach (var dll in Directory.EnumerateFiles(package.ClientDirectory, "*.dll").OrderBy(f => f, StringComparer.Ordinal))
            {
                var assembly = context.LoadFromAssemblyPath(Path.GetFullPath(dll));
                _loaded.Add((assembly, package));
                logger.LogInformation("Loaded client mod assembly {Assembly} of {Mod}", assembly.GetName().Name, package.Package.Manifest.UniqueId);
            }
        }
        phases.Enter(LoadingPhase.Loaded);
    }

    public void InitMods(IDependencyContainer container)
    {
        foreach (var (assembly, package) in _loaded)
        {
            if (!ModEntryRegistry.Declares(assembly))
                continue;
            try
            {
                _entries.Add(ModEntryRegistry.Init(assembly, container, package.ClientDirectory));
                logger.LogInformation("Initialized client mod {Mod}", package.Package.Manifest.UniqueId);
            }
            catch (Exception e)
            {
                logger.LogError(e, "Failed to start the client mod in {Assembly}", assembly.GetName().Name);
            }
        }
        phases.Enter(LoadingPhase.Initialized);
    }

    /// <summary>The game is up: the mods' late start. Mods that need it hook the loading phase.</summary>
    public void LateInitMods(bool reload, Action<string>? progress)
    {
        progress?.Invoke(reload ? "reloading mods" : "starting mods");
        phases.Enter(LoadingPhase.LateInitialized);
    }

    /// <summary>Loads what the client mod and the loaded mods reference, and what that references, once.</summary>
    public void LoadModDependencyAssemblies()
    {
        var context = AssemblyLoadContext.GetLoadContext(typeof(ModLoader).Assembly) ?? AssemblyLoadContext.Default;
        var seen = new HashSet<string>(AppDomain.CurrentDomain.GetAssemblies().Select(a => a.GetName().Name!));
        var pending = new Queue<Assembly>(_loaded.Select(l => l.Assembly).Prepend(Assembly.GetCallingAssembly()));
        while (pending.TryDequeue(out var assembly))
        {
            foreach (var reference in assembly.GetReferencedAssemblies())
            {
                if (!seen.Add(reference.Name!))
                    continue;
                try
                {
                    pending.Enqueue(context.LoadFromAssemblyName(reference));
                }
                catch (Exception e) when (e is FileNotFoundException or FileLoadException or BadImageFormatException)
                {
                    logger.LogDebug("Referenced assembly {Assembly} is not here: {Reason}", reference.Name, e.Message);
                }
            }
        }
    }
}
