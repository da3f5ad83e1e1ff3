// Stand-in for BraviLor.Api.ECS.Worlds.Store: the client's world, an entity store with the root of its systems and
// the thread the world runs on.
using Friflo.Engine.ECS;
using Friflo.Engine.ECS.Systems;

namespace BraviLor.Api.ECS.Worlds;

public class Store
{
    public Store(EntityStore entities)
    {
        Entities = entities;
        SystemRoot = new SystemRoot(entities);
    }

    public EntityStore Entities { get; }

    public SystemRoot SystemRoot { get; }

    public Thread? Thread { get; private set; }

    public void SetThread(Thread thread) => Thread = thread;

    public bool TryGetSystem<TSystem>(out TSystem system) where TSystem : BaseSystem
    {
        system = SystemRoot.FindSystem<TSystem>()!;
        return system != null;
    }

    public TSystem GetSystem<TSystem>() where TSystem : BaseSystem =>
        SystemRoot.FindSystem<TSystem>() ?? throw new InvalidOperationException($"System {typeof(TSystem).Name} is not in the world.");

    public Entity GetEntityByRawEntity(RawEntity entity) => Entities.GetEntityById(entity.Id);

    public CommandBuffer GetCommandBuffer() => Entities.GetCommandBuffer();

    public ArchetypeQuery Query() => Entities.Query();

    public ArchetypeQuery<T1> Query<T1>() where T1 : struct, IComponent => Entities.Query<T1>();

    public ArchetypeQuery<T1, T2> Query<T1, T2>()
        where T1 : struct, IComponent where T2 : struct, IComponent => Entities.Query<T1, T2>();

    public ArchetypeQuery<T1, T2, T3> Query<T1, T2, T3>()
        where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent => Entities.Query<T1, T2, T3>();

    public ArchetypeQuery<T1, T2, T3, T4> Query<T1, T2, T3, T4>()
        where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent
        where T4 : struct, IComponent => Entities.Query<T1, T2, T3, T4>();
}
