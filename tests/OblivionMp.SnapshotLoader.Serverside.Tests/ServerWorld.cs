using BraviLor.Api.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Server.Sdk.Ecs;
using BraviLor.Relay.Server.Sdk.Ecs.Components;
using BraviLor.Relay.Server.Sdk.Interop;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Serverside.Archetypes;

namespace OblivionMp.SnapshotLoader.Serverside.Tests;

/// <summary>
/// The server's entities over the stand-in relay server's store, with 006's and 009's shapes applied. As the native
/// server does after creating an entity (the host's post-create init), the native containers of a new entity's
/// components are created.
/// </summary>
internal sealed unsafe class ServerWorld : IDisposable
{
    /// <summary>
    /// ThreadStatic because the create handler is registered once per process in the static
    /// constructor and must reach the world built on the current thread.
    /// </summary>
    [ThreadStatic] private static ServerWorld? _current;
    private readonly InMemoryEntityStore _store = new();
    private readonly EcsComponentsById _components;

    /// <summary>
    /// Runs after each entity creation and creates the native containers of its components, using
    /// the world that is current on this thread.
    /// </summary>
    static ServerWorld() => CreateHandlerRegistry.Observe(ComponentSet.Of(), static (in EntityHandle entity) =>
        ExtensionNativeInit.Run(entity.Id, _current!._components, true));

    public ServerWorld()
    {
        // An error while applying shapes is rethrown, so a broken shape fails the test.
        GeneratedShapes.ApplyAll([typeof(Door).Assembly, typeof(ContainerTemplate).Assembly], _ => { }, (_, ex) => throw ex);
        var ids = new ModComponentIds(_store.EcsApiPointers.GetComponentIdByName);
        var manager = new ModComponentManager();
        // Every value type in that assembly that implements INativeInit is registered as a mod
        // component.
        foreach (var type in typeof(ItemValuesComponent).Assembly.GetTypes())
            if (type.IsValueType && typeof(INativeInit).IsAssignableFrom(type))
                manager.Add(new ModComponent(type, ids.IdOf(type), true));
        _components = new EcsComponentsById(new EcsApi(_store.EcsApiPointers, ids));
        Entities = new ServerEntities(new ServerEntityApi(_store.EcsApiPointers, _store.ArchetypePointers, ids));
        // Set last, once _components exists, because the create handler reads it.
        _current = this;
    }

    public ServerEntities Entities { get; }

    public void Dispose() => _store.Dispose();
}
