// Stand-in for BraviLor.Api.Loader.ModPackage: one mod folder in the mods folder — its manifest and, in its "server"
// subfolder, its server dlls.
namespace BraviLor.Api.Loader;

public sealed class ModPackage(string directory, ModManifest manifest)
{
    public const string ServerFolder = "server";

    public string Directory { get; } = directory;

    public ModManifest Manifest { get; } = manifest;

    public string ServerDirectory => Path.Combine(Directory, ServerFolder);

    public bool HasServerSide => System.IO.Directory.Exists(ServerDirectory);
}
