using System.Reflection;
using System.Runtime.CompilerServices;
using BraviLor.Api.DI;

namespace BraviLor.SDK.Mods;

/// <summary>The mod entry each mod assembly declares from its module initializer, and its start.</summary>
public static class ModEntryRegistry
{
    private static readonly Dictionary<Assembly, Func<IDependencyContainer, IModEntry>> Entries = new();

    public static void Declare<T>() where T : class, IModEntry
    {
        lock (Entries)
        {
            Entries[typeof(T).Assembly] = container =>
            {
                container.RegisterSingleton<T>();
                return container.Resolve<T>();
            };
        }
    }

    /// <summary>Whether the assembly declares a mod entry; runs its module initializers first, where it would.</summary>
    public static bool Declares(Assembly assembly)
    {
        RuntimeHelpers.RunModuleConstructor(assembly.ManifestModule.ModuleHandle);
        lock (Entries)
            return Entries.ContainsKey(assembly);
    }

    /// <summary>Creates the assembly's mod through the container, gives it its directory and initializes it.</summary>
    public static IModEntry Init(Assembly assembly, IDependencyContainer container, string directory)
    {
        Func<IDependencyContainer, IModEntry>? create;
        lock (Entries)
            Entries.TryGetValue(assembly, out create);
        if (create == null)
            throw new InvalidOperationException($"{assembly.GetName().Name} declares no mod entry.");

        IModEntry entry = create(container);
        entry.SetModDirectory(directory);
        entry.Init();
        return entry;
    }
}
