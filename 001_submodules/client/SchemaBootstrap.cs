using BraviLor.SDK.Archetypes;

namespace BraviLor.SDK.Client;

/// <summary>Runs the generated shape registrations (archetypes, indexes, mixins, tags, services) of the loaded assemblies.</summary>
public static class SchemaBootstrap
{
    public static int Applied { get; private set; }

    public static void InitializeFromLoadedAssemblies() =>
        GeneratedShapes.ApplyAll(AppDomain.CurrentDomain.GetAssemblies(), _ => Applied++,
            (assembly, ex) => throw new InvalidOperationException($"Registering the shapes of {assembly.GetName().Name} failed.", ex));
}
