/*
 * Loads server-side mod assemblies from a mods directory into the host's load context, registers
 * their generated shapes and components, and gives each RPC and networked-event manifest a block
 * of message codes. LoadFrom does this in a fixed order: it loads mod DLLs, then host DLLs,
 * applies shapes, assigns offsets, and finally queues assemblies that declare a mod entry.
 * InitializeMods must run afterwards to start those queued entries. The assigned codes, with
 * readable names, collect in MessageNames, and PackageOf maps a loaded assembly back to its
 * package.
 */
using System.Reflection;
using System.Runtime.Loader;
using Microsoft.Extensions.Logging;
using BraviLor.Api.DI;
using BraviLor.Api.Loader;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Api.Multiplayer.RPC;
using BraviLor.Api.Serialization;
using BraviLor.Relay.Server.Sdk.Ecs.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Mods;
using BraviLor.SDK.Server;

namespace BraviLor.Relay.Server.PluginHost;

internal class ModLoader
{
    private const string ModsFolder = "mods";
    private const string CodeSuffix = "Code";

    private readonly ModComponentRegistry _componentRegistry;
    private readonly ILogger _logger;
    /// <summary>
    /// Assemblies that declare a mod entry, each with its package's server directory, filled by
    /// LoadFrom and consumed in order by InitializeMods.
    /// </summary>
    private readonly List<(Assembly Assembly, string Directory)> _entryMods;
    /// <summary>
    /// Maps each loaded mod assembly to its package and that package's index, which counts only
    /// server-side packages in locator order.
    /// </summary>
    private readonly Dictionary<Assembly, (int Index, ModPackage Package)> _packages;
    /// <summary>
    /// Assembly and manifest-name pairs that already have an offset, so later scans skip them and
    /// never assign a second code block.
    /// </summary>
    private readonly HashSet<(Assembly Assembly, string Manifest)> _manifestAssemblies;

    public ModLoader(ModComponentRegistry componentRegistry, ILogger logger)
    {
        _componentRegistry = componentRegistry;
        _logger = logger;
        _entryMods = new List<(Assembly, string)>();
        _packages = new Dictionary<Assembly, (int, ModPackage)>();
        _manifestAssemblies = new HashSet<(Assembly, string)>();
        MessageNames = new List<(RelayMessageCode, string)>();
    }

    /// <summary>
    /// Message codes paired with a name such as "Join (id)", appended per manifest set as offsets
    /// are assigned.
    /// </summary>
    internal List<(RelayMessageCode Code, string Name)> MessageNames { get; }

    /// <summary>
    /// Returns null for any assembly not loaded from a mod package, such as host or framework
    /// assemblies.
    /// </summary>
    public (int Index, ModPackage Package)? PackageOf(Assembly assembly)
    {
        if (!_packages.TryGetValue(assembly, out var package))
        {
            return null;
        }
        return package;
    }

    /// <summary>
    /// An empty or null override falls back to the mods folder beside the host assembly; any other
    /// value is resolved to a full path.
    /// </summary>
    public void LoadFrom(string modsPathOverride, IDependencyContainer services)
    {
        var hostDir = Path.GetDirectoryName(typeof(ModLoader).Assembly.Location) ?? AppContext.BaseDirectory;
        if (string.IsNullOrEmpty(hostDir))
        {
            _logger.LogError("Failed to determine mod host directory. Mods will not be loaded.");
            return;
        }

        var modsPath = string.IsNullOrEmpty(modsPathOverride)
            ? Path.Combine(hostDir, ModsFolder)
            : Path.GetFullPath(modsPathOverride);
        _logger.LogInformation("Loading server mods from directory: {ModsPath}", modsPath);

        var packages = new ModPackageLocator(_logger).Locate(modsPath);
        var offsetProvider = services.Resolve<RpcOffsetProvider>();
        // Mods load into the host assembly's own context so they share its SDK types; the default
        // context is used if none is found.
        var loadContext = AssemblyLoadContext.GetLoadContext(typeof(ModLoader).Assembly) ?? AssemblyLoadContext.Default;

        var loaded = new List<(Assembly Assembly, ModPackage Package)>();
        var packageIndex = 0;
        foreach (var package in packages)
        {
            if (!package.HasServerSide)
            {
                _logger.LogInformation("Mod {Id} has no server side, skipping", package.Manifest.UniqueId);
                continue;
            }

            // Packages without a server side are skipped before this step, so indexes stay
            // contiguous, e.g. packages A (server), B (client only), C (server) get 0 and 2 is
            // never used: A=0, C=1.
            var index = packageIndex++;
            // Ordinal sorting gives the same load order on every run and file system.
            var dlls = Directory.EnumerateFiles(package.ServerDirectory, "*.dll", SearchOption.AllDirectories)
                .OrderBy(f => f, StringComparer.Ordinal);
            foreach (var dll in dlls)
            {
                try
                {
                    var assembly = loadContext.LoadFromAssemblyPath(dll);
                    loaded.Add((assembly, package));
                    // TryAdd keeps the first package recorded if the same assembly object is
                    // returned again.
                    _packages.TryAdd(assembly, (index, package));
                }
                catch (BadImageFormatException)
                {
                    _logger.LogWarning("File {Dll} is not a valid .NET assembly and will be skipped.", dll);
                }
                catch (Exception ex)
                {
                    _logger.LogError(ex, "Failed to load assembly {Dll}", dll);
                }
            }
        }

        // Host DLLs must be loaded before the scans below so that their manifests and shapes are
        // found as well.
        EnsureManifestAssembliesLoaded(hostDir, loadContext);
        ApplyGeneratedShapes(loadContext);
        AssignServerOffsets(offsetProvider);

        foreach (var (assembly, package) in loaded)
        {
            try
            {
                if (ModEntryRegistry.Declares(assembly))
                {
                    // Registration runs only after shapes and offsets are set; a failure here logs
                    // the error and leaves the assembly out of _entryMods.
                    ServerSdk.RegisterComponents(_componentRegistry);
                    _entryMods.Add((assembly, package.ServerDirectory));
                    _logger.LogInformation("Registered components from {Assembly}", assembly.GetName().Name);
                }
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to register components from {Assembly}. The mod will not be loaded.", assembly.GetName().Name);
            }
        }
    }

    private void ApplyGeneratedShapes(AssemblyLoadContext context)
    {
        // Both the load context's assemblies and the app domain's are passed, so the list may name
        // an assembly twice.
        GeneratedShapes.ApplyAll(
            context.Assemblies.Concat(AppDomain.CurrentDomain.GetAssemblies()).ToList(),
            assembly => _logger.LogInformation("Registered shapes from {Assembly}", assembly.GetName().Name),
            (assembly, ex) => _logger.LogError(ex, "Failed to register shapes from {Assembly}", assembly.GetName().Name));
    }

    public void InitializeMods(IDependencyContainer services)
    {
        _logger.LogInformation("Initializing {Count} server mod(s)", _entryMods.Count);
        // The SDK receives the container before any entry is initialised; one failing mod is
        // logged and the rest still start.
        ServerSdk.Use(services);
        foreach (var (assembly, directory) in _entryMods)
        {
            try
            {
                var entry = ModEntryRegistry.Init(assembly, services, directory);
                _logger.LogInformation("Initialized mod: {ModType}", entry?.GetType().FullName);
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to start the mod in {Assembly}", assembly.GetName().Name);
            }
        }
    }

    private void AssignServerOffsets(RpcOffsetProvider offsetProvider)
    {
        // Server RPC manifests are numbered before networked-event manifests, which fixes the
        // order in which offsets are taken from the provider.
        AssignManifestOffsets(offsetProvider, "ServerRpcManifest");
        AssignManifestOffsets(offsetProvider, "NetworkedEventManifest");
    }

    private void AssignManifestOffsets(RpcOffsetProvider offsetProvider, string manifestName)
    {
        var manifests = new List<(string Id, ushort Count, PropertyInfo Offset)>();
        foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies())
        {
            if (_manifestAssemblies.Contains((assembly, manifestName)))
            {
                continue;
            }

            // A manifest is a static class (abstract and sealed) with the given name; only the
            // first match per assembly is used.
            var manifestType = SafeGetTypes(assembly)
                .FirstOrDefault(t => t.Name == manifestName && t != null && t.IsAbstract && t.IsSealed);
            if (manifestType == null)
            {
                continue;
            }

            var countField = manifestType.GetField("TotalEventCount", BindingFlags.Static | BindingFlags.Public);
            var offsetProperty = manifestType.GetProperty("Offset", BindingFlags.Static | BindingFlags.Public);
            var idField = manifestType.GetField("Id", BindingFlags.Static | BindingFlags.Public);
            if (countField == null || offsetProperty == null || idField == null)
            {
                _logger.LogError("Assembly {Assembly} has {Manifest} but is missing expected members - possible generator version mismatch.",
                    assembly.GetName().Name, manifestName);
            }
            else
            {
                _manifestAssemblies.Add((assembly, manifestName));
                manifests.Add(((string)idField.GetValue(null)!, (ushort)countField.GetValue(null)!, offsetProperty));
            }
        }

        // Copies of one manifest loaded in several contexts share an Id and receive one offset;
        // ordinal ordering by Id keeps the assignment stable between runs.
        var groups = manifests
            .GroupBy(x => x.Id)
            .OrderBy(g => g.Key, StringComparer.Ordinal);
        foreach (var group in groups)
        {
            // The first copy's count sizes the block; a copy with a different count is logged but
            // still gets the same offset.
            var count = group.First().Count;
            VarUShort offset = offsetProvider.GetNextOffset(count, MessageRouting.Default);
            foreach (var copy in group)
            {
                if (copy.Count != count)
                {
                    _logger.LogError("{Manifest} set {Id} is loaded in two sizes, {First} codes and {Other}, so the copies were built from different sources and cannot share one set of codes.",
                        manifestName, group.Key, count, copy.Count);
                }
                copy.Offset.SetValue(null, (ushort)offset);
            }

            _logger.LogInformation("Assigned offset {Offset} ({Count} codes) to {Manifest} set {Id}, in {Copies} load context(s)",
                offset, count, manifestName, group.Key, group.Count());

            // Names are read from the first copy only, since every copy now shares the same
            // offset.
            if (TryReadMessageNames(group.First().Offset.DeclaringType!, group.Key, count, (ushort)offset, out var names))
            {
                MessageNames.AddRange(names);
            }
            else
            {
                _logger.LogError("{Manifest} set {Id} does not declare its {Count} codes in order - possible generator version mismatch. Its messages are not named in the metrics.",
                    manifestName, group.Key, count);
            }
        }
    }

    internal static bool TryReadMessageNames(Type manifest, string id, ushort count, ushort offset, out List<(RelayMessageCode Code, string Name)> names)
    {
        // Fields are taken in declaration order via metadata token, and only constant
        // RelayMessageCode fields whose names end in "Code" qualify.
        names = manifest.GetFields(BindingFlags.Static | BindingFlags.Public)
            .Where(field => field.IsLiteral
                            && field.FieldType == typeof(RelayMessageCode)
                            && field.Name.EndsWith(CodeSuffix, StringComparison.Ordinal))
            .OrderBy(field => field.MetadataToken)
            .Take(count)
            .Select(field =>
            {
                // The sum is cut to 16 bits, so codes wrap past 65535.
                var code = (ushort)((int)(RelayMessageCode)field.GetValue(null)! + offset);
                var name = field.Name;
                // E.g. field JoinCode with value 13, offset 100 and id "chat" gives code 113 named
                // "Join (chat)".
                return ((RelayMessageCode)code, name.Substring(0, name.Length - CodeSuffix.Length) + " (" + id + ")");
            })
            .ToList();

        // Each code must equal offset + 13 + i, also wrapped to 16 bits; with offset 100 the codes
        // must run 113, 114, 115 and so on, or the method returns false.
        for (var i = 0; i < names.Count; i++)
        {
            if ((int)names[i].Code != (ushort)((ushort)(13 + offset) + (ushort)i))
            {
                return false;
            }
        }
        // Fewer qualifying fields than count also fails, even when the codes found are in order;
        // names is still filled, but callers use it only on success.
        return names.Count == count;
    }

    private void EnsureManifestAssembliesLoaded(string dir, AssemblyLoadContext alc)
    {
        // Only the top level of the host directory is scanned, unlike the recursive scan of mod
        // folders.
        foreach (var dll in Directory.EnumerateFiles(dir, "*.dll", SearchOption.TopDirectoryOnly))
        {
            try
            {
                alc.LoadFromAssemblyPath(dll);
            }
            catch (BadImageFormatException)
            {
            }
            catch (FileLoadException)
            {
            }
            catch (Exception ex)
            {
                _logger.LogError(ex, "Failed to load assembly {Dll}", dll);
            }
        }
    }

    private IEnumerable<Type> SafeGetTypes(Assembly assembly)
    {
        try
        {
            // Assemblies with unresolvable dependencies throw here; the catch returns just the
            // types that did load, so a partly broken mod can still expose its manifest.
            return assembly.GetTypes();
        }
        catch (ReflectionTypeLoadException ex)
        {
            _logger.LogWarning("Failed to load some types from assembly {Assembly} while searching for ServerRpcManifest. Loaded types: {LoadedCount}, Failed types: {FailedCount}",
                assembly.GetName().Name,
                ex.Types.Count(t => t != null),
                ex.Types.Length - ex.Types.Count(t => t != null));
            return ex.Types.OfType<Type>();
        }
    }
}
