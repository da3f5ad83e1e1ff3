// Stand-in for Friflo.Engine.ECS's queries: the live entities that carry a set of components, visited in id order
// with their components by reference.
namespace Friflo.Engine.ECS;

/// <summary>
/// Each query holds only its store and component types. Count, Entities and ForEachEntity all ask
/// the store again on every call, so nothing is cached between calls.
/// </summary>
public delegate void ForEachEntity<T1>(ref T1 c1, Entity entity);
public delegate void ForEachEntity<T1, T2>(ref T1 c1, ref T2 c2, Entity entity);
public delegate void ForEachEntity<T1, T2, T3>(ref T1 c1, ref T2 c2, ref T3 c3, Entity entity);
public delegate void ForEachEntity<T1, T2, T3, T4>(ref T1 c1, ref T2 c2, ref T3 c3, ref T4 c4, Entity entity);
public delegate void ForEachEntity<T1, T2, T3, T4, T5>(ref T1 c1, ref T2 c2, ref T3 c3, ref T4 c4, ref T5 c5, Entity entity);

public class ArchetypeQuery
{
    private readonly Type[] _types;

    internal ArchetypeQuery(EntityStore store, Type[] types)
    {
        Store = store;
        _types = types;
    }

    public EntityStore Store { get; }

    /// <summary>The matching entities as they are now.</summary>
    public IReadOnlyList<Entity> Entities => Ids().Select(id => new Entity(Store, id)).ToList();

    public int Count => Ids().Count;

    /// <summary>Entities deleted or stripped by an earlier visit of the same pass are skipped.</summary>
    protected IEnumerable<int> Live() => Ids().Where(id => Store.IsAlive(id) && _types.All(t => Store.Has(t, id)));

    private List<int> Ids() => Store.Matching(_types);
}

public sealed class ArchetypeQuery<T1> : ArchetypeQuery where T1 : struct, IComponent
{
    internal ArchetypeQuery(EntityStore store) : base(store, [typeof(T1)]) { }

    public void ForEachEntity(ForEachEntity<T1> lambda)
    {
        var p1 = Store.Pool<T1>();
        foreach (var id in Live())
            lambda(ref p1.Get(id), new Entity(Store, id));
    }
}

public sealed class ArchetypeQuery<T1, T2> : ArchetypeQuery where T1 : struct, IComponent where T2 : struct, IComponent
{
    internal ArchetypeQuery(EntityStore store) : base(store, [typeof(T1), typeof(T2)]) { }

    public void ForEachEntity(ForEachEntity<T1, T2> lambda)
    {
        var (p1, p2) = (Store.Pool<T1>(), Store.Pool<T2>());
        foreach (var id in Live())
            lambda(ref p1.Get(id), ref p2.Get(id), new Entity(Store, id));
    }
}

public sealed class ArchetypeQuery<T1, T2, T3> : ArchetypeQuery
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent
{
    internal ArchetypeQuery(EntityStore store) : base(store, [typeof(T1), typeof(T2), typeof(T3)]) { }

    public void ForEachEntity(ForEachEntity<T1, T2, T3> lambda)
    {
        var (p1, p2, p3) = (Store.Pool<T1>(), Store.Pool<T2>(), Store.Pool<T3>());
        foreach (var id in Live())
            lambda(ref p1.Get(id), ref p2.Get(id), ref p3.Get(id), new Entity(Store, id));
    }
}

public sealed class ArchetypeQuery<T1, T2, T3, T4> : ArchetypeQuery
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent where T4 : struct, IComponent
{
    internal ArchetypeQuery(EntityStore store) : base(store, [typeof(T1), typeof(T2), typeof(T3), typeof(T4)]) { }

    public void ForEachEntity(ForEachEntity<T1, T2, T3, T4> lambda)
    {
        var (p1, p2, p3, p4) = (Store.Pool<T1>(), Store.Pool<T2>(), Store.Pool<T3>(), Store.Pool<T4>());
        foreach (var id in Live())
            lambda(ref p1.Get(id), ref p2.Get(id), ref p3.Get(id), ref p4.Get(id), new Entity(Store, id));
    }
}

public sealed class ArchetypeQuery<T1, T2, T3, T4, T5> : ArchetypeQuery
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent where T4 : struct, IComponent
    where T5 : struct, IComponent
{
    internal ArchetypeQuery(EntityStore store) : base(store, [typeof(T1), typeof(T2), typeof(T3), typeof(T4), typeof(T5)]) { }

    public void ForEachEntity(ForEachEntity<T1, T2, T3, T4, T5> lambda)
    {
        var (p1, p2, p3, p4, p5) = (Store.Pool<T1>(), Store.Pool<T2>(), Store.Pool<T3>(), Store.Pool<T4>(), Store.Pool<T5>());
        foreach (var id in Live())
            lambda(ref p1.Get(id), ref p2.Get(id), ref p3.Get(id), ref p4.Get(id), ref p5.Get(id), new Entity(Store, id));
    }
}
