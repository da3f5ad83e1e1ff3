// Stand-in for Friflo.Engine.ECS.EntityStore: entities with struct components in memory. Each component type has a
// pool of chunks that never move (pinned, for components without references), so a reference or a pointer to a
// component stays valid while other entities gain components.
using System.Runtime.CompilerServices;
namespace Friflo.Engine.ECS;

public sealed class EntityStore
{
    private readonly SortedSet<int> _alive = [];
    private readonly Dictionary<Type, IComponentPool> _pools = [];
    private int _nextId = 1;

    public int Count => _alive.Count;

    /// <summary>Raised after a component was added to an entity (not when a value is replaced).</summary>
    public event Action<Entity, Type>? OnComponentAdded;

    /// <summary>Raised after a component was removed from an entity.</summary>
    public event Action<Entity, Type>? OnComponentRemoved;

    /// <summary>Raised before an entity is deleted, while it still has its components.</summary>
    public event Action<Entity>? OnEntityDelete;

    public Entity CreateEntity()
    {
        var id = _nextId++;
        _alive.Add(id);
        return new Entity(this, id);
    }

    /// <summary>Creates an entity with a given id; ids below the next one this store gives stay free for it.</summary>
    public Entity CreateEntity(int id)
    {
        if (id <= 0 || !_alive.Add(id))
            throw new InvalidOperationException($"entity {id} exists or is no entity id");
        if (id >= _nextId && id < int.MaxValue / 2)
            _nextId = id + 1;
        return new Entity(this, id);
    }

    public bool IsAlive(int id) => _alive.Contains(id);

    public Entity GetEntityById(int id) => new(this, id);

    public bool TryGetEntityById(int id, out Entity entity)
    {
        entity = new Entity(this, id);
        return _alive.Contains(id);
    }

    /// <summary>The live entities in id order, as they are now.</summary>
    public IReadOnlyList<Entity> Entities => _alive.Select(id => new Entity(this, id)).ToList();

    public void DeleteEntity(int id)
    {
        if (!_alive.Contains(id))
            return;
        OnEntityDelete?.Invoke(new Entity(this, id));
        foreach (var pool in _pools.Values)
            pool.Remove(id);
        _alive.Remove(id);
    }

    public ArchetypeQuery Query() => new(this, []);

    public ArchetypeQuery<T1> Query<T1>()
        where T1 : struct, IComponent => new(this);

    public ArchetypeQuery<T1, T2> Query<T1, T2>()
        where T1 : struct, IComponent where T2 : struct, IComponent => new(this);

    public ArchetypeQuery<T1, T2, T3> Query<T1, T2, T3>()
        where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent => new(this);

    public ArchetypeQuery<T1, T2, T3, T4> Query<T1, T2, T3, T4>()
        where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent
        where T4 : struct, IComponent => new(this);

    public ArchetypeQuery<T1, T2, T3, T4, T5> Query<T1, T2, T3, T4, T5>()
        where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent
        where T4 : struct, IComponent where T5 : struct, IComponent => new(this);

    public CommandBuffer GetCommandBuffer() => new(this);

    internal ComponentPool<T> Pool<T>() where T : struct
    {
        if (!_pools.TryGetValue(typeof(T), out var pool))
            _pools[typeof(T)] = pool = new ComponentPool<T>();
        return (ComponentPool<T>)pool;
    }

    /// <summary>Disposes the entity's components that hold something to let go of.</summary>
    public void DisposeComponents(int id)
    {
        foreach (var pool in _pools.Values)
            pool.Dispose(id);
    }

    /// <summary>Adds a component of a type (its default value) unless the entity has one; true when it was added.</summary>
    public bool AddComponent(int id, Type type)
    {
        if (Has(type, id))
            return false;
        return (bool)typeof(EntityStore).GetMethod(nameof(SetComponent), System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)!
            .MakeGenericMethod(type).Invoke(this, [id, Activator.CreateInstance(type)])!;
    }

    /// <summary>Where the entity's component of a type lives, or null when it has none.</summary>
    public unsafe void* GetComponentPointer(int id, Type type) =>
        _pools.TryGetValue(type, out var pool) && pool.Has(id) ? pool.Pointer(id) : null;

    /// <summary>The live entities that carry every one of the types, in id order.</summary>
    public IReadOnlyList<int> EntitiesWith(params Type[] types) => Matching(types);

    /// <summary>The types of the components an entity carries.</summary>
    public IEnumerable<Type> ComponentTypesOf(int id) => _pools.Where(p => p.Value.Has(id)).Select(p => p.Key).ToList();

    public bool Has(Type type, int id) => _pools.TryGetValue(type, out var pool) && pool.Has(id);

    internal bool SetComponent<T>(int id, in T component) where T : struct
    {
        if (!_alive.Contains(id))
            throw new InvalidOperationException($"entity {id} is not alive");
        var pool = Pool<T>();
        var added = !pool.Has(id);
        pool.Set(id, component);
        if (added)
            OnComponentAdded?.Invoke(new Entity(this, id), typeof(T));
        return added;
    }

    internal bool RemoveComponent<T>(int id) where T : struct
    {
        if (!Pool<T>().Remove(id))
            return false;
        OnComponentRemoved?.Invoke(new Entity(this, id), typeof(T));
        return true;
    }

    /// <summary>The live entities that carry every one of the types, in id order.</summary>
    internal List<int> Matching(Type[] types) =>
        _alive.Where(id => types.All(t => Has(t, id))).ToList();
}

internal interface IComponentPool
{
    bool Has(int id);

    bool Remove(int id);

    void Dispose(int id);

    unsafe void* Pointer(int id);
}

internal sealed class ComponentPool<T> : IComponentPool where T : struct
{
    private const int ChunkSize = 256;
    private readonly Dictionary<int, T[]> _chunks = [];
    private readonly HashSet<int> _has = [];

    public bool Has(int id) => _has.Contains(id);

    public ref T Get(int id) => ref Slot(id);

    public void Set(int id, in T value)
    {
        Slot(id) = value;
        _has.Add(id);
    }

    public bool Remove(int id)
    {
        if (!_has.Remove(id))
            return false;
        Slot(id) = default;
        return true;
    }

    public unsafe void* Pointer(int id) => Unsafe.AsPointer(ref Slot(id));

    public void Dispose(int id)
    {
        if (_has.Contains(id) && Slot(id) is IDisposable disposable)
            disposable.Dispose();
    }

    private ref T Slot(int id)
    {
        if (!_chunks.TryGetValue(id / ChunkSize, out var chunk))
            _chunks[id / ChunkSize] = chunk = GC.AllocateArray<T>(ChunkSize, pinned: !RuntimeHelpers.IsReferenceOrContainsReferences<T>());
        return ref chunk[id % ChunkSize];
    }
}
