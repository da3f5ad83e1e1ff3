/*
 * Makes the quest mod known to the host and sets up its shared services. At module load,
 * Registration declares Mod as the mod entry. Through IModEntry, the host supplies the mod
 * directory and calls Init. Init then registers the quest catalog, quest state, change notifier,
 * audience inventory and world flags as singletons in the injected container.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Microsoft.Extensions.Logging;
using OblivionMp.Quests.Serverside.Authoring;
using OblivionMp.Quests.Serverside.State;
using OblivionMp.Quests.Serverside.World;
using BraviLor.Api.DI;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Mods;

namespace OblivionMp.Quests.Serverside;

[ModEntry]
internal sealed class Mod : IModEntry
{
    private IDependencyContainer _services;


    public string ModDirectory { get; private set; }

    public Mod(IDependencyContainer services)
    {
        _services = services;
        // The directory starts empty rather than null; SetModDirectory replaces it.
        ModDirectory = string.Empty;
    }


    private void Init()
    {
        _services.RegisterSingleton<QuestCatalog>(false);
        _services.RegisterSingleton<QuestState>(false);
        _services.RegisterSingleton<QuestInstanceNotifier>(false);
        _services.RegisterSingleton<AudienceInventory>(false);
        _services.RegisterSingleton<WorldFlags>(false);
    }


    void IModEntry.SetModDirectory(string directory)
    {
        this.ModDirectory = directory;
    }

    void IModEntry.Init()
    {
        Init();
    }


    [EditorBrowsable(EditorBrowsableState.Never)]
    internal static class Registration
    {
        private static bool _registered;


        [ModuleInitializer]
        public static void Register()
        {
            // Register runs as a module initializer and is also called from
            // ShapeRegistrations.RegisterAll, so this flag keeps Mod from being declared twice.
            if (_registered)
                return;


            _registered = true;

            ModEntryRegistry.Declare<Mod>();
        }
    }
}
