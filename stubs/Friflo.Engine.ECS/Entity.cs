// Stand-in for Friflo.Engine.ECS.Entity: a handle naming one entity of a store by its id. A handle made from an id
// alone (the server's native store) names the entity and nothing more; one from an EntityStore reaches its components.
namespace Friflo.Engine.ECS;

public readonly struct Entity : IEquatable<Entity>
{
    private readonly EntityStore? _store;

    public Entity(int id) { Id = id; }

    internal Entity(EntityStore store, int id)
    {
        _store = store;
        Id = id;
    }

    public int Id { get; }

    public EntityStore Store => _store ?? throw new InvalidOperationException("The entity has no store.");

    /// <summary>True for the default handle and for a deleted entity.</summary>
    public bool IsNull => _store == null || !_store.IsAlive(Id);

    public bool HasComponent<T>() where T : struct, IComponent => _store != null && _store.Pool<T>().Has(Id);

    /// <summary>The entity's component, by reference; throws when it has none.</summary>
    public ref T GetComponent<T>() where T : struct, IComponent
    {
        var pool = Store.Pool<T>();
        if (!pool.Has(Id))
            throw new InvalidOperationException($"entity {Id} has no {typeof(T).Name}");
        return ref pool.Get(Id);
    }

    public bool TryGetComponent<T>(out T component) where T : struct, IComponent
    {
        if (HasComponent<T>())
        {
            component = _store!.Pool<T>().Get(Id);
            return true;
        }
        component = default;
        return false;
    }

    /// <summary>Adds the component, or replaces its value; true when it was added.</summary>
    public bool AddComponent<T>(in T component) where T : struct, IComponent => Store.SetComponent(Id, component);

    public bool AddComponent<T>() where T : struct, IComponent => AddComponent(default(T));

    /// <summary>Sets the component's value, adding it when the entity has none.</summary>
    public void Set<T>(in T component) where T : struct, IComponent => Store.SetComponent(Id, component);

    public bool RemoveComponent<T>() where T : struct, IComponent => Store.RemoveComponent<T>(Id);

    public void DeleteEntity() => Store.DeleteEntity(Id);

    public bool Equals(Entity other) => Id == other.Id && ReferenceEquals(_store, other._store);

    public override bool Equals(object? obj) => obj is Entity other && Equals(other);

    public override int GetHashCode() => Id;

    public static bool operator ==(Entity left, Entity right) => left.Equals(right);

    public static bool operator !=(Entity left, Entity right) => !left.Equals(right);

    /// <summary>
    /// Friflo also lists the entity's components here; this stub gives only the id.
    /// </summary>
    public override string ToString() => $"id: {Id}";
}
