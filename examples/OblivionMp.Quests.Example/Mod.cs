using System.Runtime.CompilerServices;
using BraviLor.Api.DI;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Mods;

namespace OblivionMp.Quests.Example;

/// <summary>
/// The example's entry. Its quests are defined by <see cref="ExampleQuests"/>, a service, which starts once every
/// mod has initialized, so the quests mod's catalog is there whatever order the mods load in.
/// </summary>
[ModEntry]
internal sealed class Mod : IModEntry
{
    public string ModDirectory { get; private set; } = string.Empty;

    void IModEntry.SetModDirectory(string directory) => ModDirectory = directory;

    void IModEntry.Init()
    {
    }

    internal static class Registration
    {
        [ModuleInitializer]
        public static void Register() => ModEntryRegistry.Declare<Mod>();
    }
}
