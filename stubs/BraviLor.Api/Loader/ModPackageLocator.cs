// Stand-in for BraviLor.Api.Loader.ModPackageLocator: finds the mod packages in a mods folder, one folder per mod with
// a mod.json manifest ({ "UniqueId": "...", "Name": "..." }), in folder name order.
using System.Text.Json;
using Microsoft.Extensions.Logging;

namespace BraviLor.Api.Loader;

public sealed class ModPackageLocator(ILogger logger)
{
    public const string ManifestFile = "mod.json";

    public List<ModPackage> Locate(string modsPath)
    {
        var packages = new List<ModPackage>();
        if (!Directory.Exists(modsPath))
        {
            logger.LogWarning("Mods folder {ModsPath} does not exist", modsPath);
            return packages;
        }

        foreach (var directory in Directory.EnumerateDirectories(modsPath).OrderBy(d => d, StringComparer.Ordinal))
        {
            var manifestPath = Path.Combine(directory, ManifestFile);
            if (!File.Exists(manifestPath))
            {
                logger.LogWarning("Folder {Directory} has no {Manifest}, it is not a mod package", directory, ManifestFile);
                continue;
            }

            try
            {
                var manifest = JsonSerializer.Deserialize<ModManifest>(File.ReadAllText(manifestPath));
                if (string.IsNullOrEmpty(manifest?.UniqueId))
                {
                    logger.LogError("Manifest {Manifest} has no UniqueId, the mod is skipped", manifestPath);
                    continue;
                }
                packages.Add(new ModPackage(directory, manifest));
            }
            catch (JsonException ex)
            {
                logger.LogError(ex, "Manifest {Manifest} is not valid, the mod is skipped", manifestPath);
            }
        }

        if (packages.Count == 0)
            logger.LogWarning("No mod packages in {ModsPath}: the server runs without mods", modsPath);
        else
            logger.LogInformation("Found {Count} mod package(s): {Ids}", packages.Count, string.Join(", ", packages.Select(p => p.Manifest.UniqueId)));
        return packages;
    }
}
