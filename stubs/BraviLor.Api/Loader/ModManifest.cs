// Stand-in for BraviLor.Api.Loader.ModManifest: a mod package's manifest (mod.json in the mod's folder).
namespace BraviLor.Api.Loader;

public sealed class ModManifest
{
    public string UniqueId { get; set; } = "";

    public string? Name { get; set; }
}
