using System.Reflection;
using System.Runtime.Loader;
using System.Text.RegularExpressions;

namespace OblivionMpCSharpMod.SnippetRuntime;

// Live-edit introspection: identifies which build of this module is loaded.
internal static class LiveModule
{
    // Version generations live on the loaded PATH as a `_v<N>` directory
    // segment, so parse `_v<N>` out of the loaded path.
    private static readonly Regex GenerationSegment =
        new(@"_v(\d+)(?=[\\/]|$)", RegexOptions.Compiled);

    // The version tag N in a path, -1 when the path carries no generation
    // tag. When several segments match the LAST one wins.
    public static int ParseGeneration(string? path)
    {
        if (string.IsNullOrEmpty(path)) return -1;
        var matches = GenerationSegment.Matches(path);
        if (matches.Count == 0) return -1;
        return int.Parse(matches[^1].Groups[1].Value);
    }

    // Among candidate paths pick the one carrying the highest generation tag.
    // Equal tags keep the FIRST candidate seen. Null when there are no candidates.
    public static string? SelectCurrentPath(IEnumerable<string?> candidatePaths)
    {
        string? selected = null;
        var best = int.MinValue;
        foreach (var path in candidatePaths)
        {
            var g = ParseGeneration(path);
            if (selected is null || g > best) { selected = path; best = g; }
        }
        return selected;
    }

    public static string Format(int generation, string? location, Guid mvid, string? alcName)
        => $"gen={generation}|path={location}|mvid={mvid:N}|alc={alcName ?? "?"}";

    public static string CurrentIdentity()
    {
        // Start from this module's own assembly and fall back to it when no
        // loaded candidate with the same simple name matches.
        var here = typeof(LiveModule).Assembly;
        var simpleName = here.GetName().Name;

        // Only non-dynamic assemblies with the same simple name and a location.
        var candidates = AppDomain.CurrentDomain.GetAssemblies()
            .Where(a => !a.IsDynamic
                     && a.GetName().Name == simpleName
                     && !string.IsNullOrEmpty(a.Location))
            .ToList();

        var currentPath = SelectCurrentPath(candidates.Select(a => a.Location));
        var assembly = candidates.FirstOrDefault(a =>
            string.Equals(a.Location, currentPath, StringComparison.OrdinalIgnoreCase))
            ?? here;

        var alc = AssemblyLoadContext.GetLoadContext(assembly);
        return Format(ParseGeneration(assembly.Location), assembly.Location,
            assembly.ManifestModule.ModuleVersionId, alc?.Name);
    }
}
