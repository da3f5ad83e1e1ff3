using System.Reflection;
using OblivionMpCSharpMod.Resources;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// The HUD widget that shows the mod's version: the assembly's informational version, with the commit it was built
/// from as the build string reads it ("1.0.0 (commit 1a84a188)").
/// </summary>
internal sealed class ModVersionWidget : NativeTextWidget
{
    public ModVersionWidget() => Show(BuiltinTexts.ModVersion(BuildVersion(typeof(ModVersionWidget).Assembly)));

    private static string BuildVersion(Assembly assembly)
    {
        string version = assembly.GetCustomAttribute<AssemblyInformationalVersionAttribute>()?.InformationalVersion
                         ?? assembly.GetName().Version?.ToString()
                         ?? "?";
        int plus = version.IndexOf('+');
        if (plus < 0)
            return version;
        string commit = version[(plus + 1)..];
        return $"{version[..plus]} (commit {commit[..Math.Min(8, commit.Length)]})";
    }
}
