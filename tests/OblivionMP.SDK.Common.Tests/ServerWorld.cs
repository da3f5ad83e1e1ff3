/*
 * Builds ServerEntities over an in-memory store. Its static constructor runs once, before the
 * first world, and applies the generated shapes from Door's assembly. It records each shaped
 * assembly and rethrows any shape error.
 */
using System.Reflection;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Common.Archetypes;

namespace OblivionMP.SDK.Common.Tests;

/// <summary>The server's entities over the stand-in relay server's store, with 006's shapes applied.</summary>
internal sealed unsafe class ServerWorld : IDisposable
{
    private readonly InMemoryEntityStore _store = new();

    static ServerWorld()
    {
        // Throwing from the callback makes type initialization fail, so every later test reports
        // the shape error.
        GeneratedShapes.ApplyAll([typeof(Door).Assembly], ShapedAssemblies.Add, (_, ex) => throw ex);
    }

    public ServerWorld()
    {
        var api = new ServerEntityApi(_store.EcsApiPointers, _store.ArchetypePointers,
            new ModComponentIds(_store.EcsApiPointers.GetComponentIdByName));
        Entities = new ServerEntities(api);
    }

    /// <summary>The assemblies whose ShapeRegistrations ran.</summary>
    public static List<Assembly> ShapedAssemblies { get; } = new();

    public ServerEntities Entities { get; }

    public void Dispose() => _store.Dispose();
}
