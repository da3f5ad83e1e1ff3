// Stand-in for Friflo.Engine.ECS.Systems.QuerySystem<...>: a system with the query of its component types, made once
// the system joins a root's store.
namespace Friflo.Engine.ECS.Systems;

/// <summary>
/// Each arity builds an ArchetypeQuery over its component types from the store in AddStore, so
/// Query stays null until the system, or a group holding it, joins a root's store.
/// </summary>
public abstract class QuerySystem<T1> : QuerySystemBase where T1 : struct, IComponent
{
    protected ArchetypeQuery<T1> Query { get; private set; } = null!;

    internal override void AddStore(EntityStore store)
    {
        base.AddStore(store);
        Query = store.Query<T1>();
    }
}

public abstract class QuerySystem<T1, T2> : QuerySystemBase where T1 : struct, IComponent where T2 : struct, IComponent
{
    protected ArchetypeQuery<T1, T2> Query { get; private set; } = null!;

    internal override void AddStore(EntityStore store)
    {
        base.AddStore(store);
        Query = store.Query<T1, T2>();
    }
}

public abstract class QuerySystem<T1, T2, T3> : QuerySystemBase
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent
{
    protected ArchetypeQuery<T1, T2, T3> Query { get; private set; } = null!;

    internal override void AddStore(EntityStore store)
    {
        base.AddStore(store);
        Query = store.Query<T1, T2, T3>();
    }
}

public abstract class QuerySystem<T1, T2, T3, T4> : QuerySystemBase
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent where T4 : struct, IComponent
{
    protected ArchetypeQuery<T1, T2, T3, T4> Query { get; private set; } = null!;

    internal override void AddStore(EntityStore store)
    {
        base.AddStore(store);
        Query = store.Query<T1, T2, T3, T4>();
    }
}

public abstract class QuerySystem<T1, T2, T3, T4, T5> : QuerySystemBase
    where T1 : struct, IComponent where T2 : struct, IComponent where T3 : struct, IComponent where T4 : struct, IComponent
    where T5 : struct, IComponent
{
    protected ArchetypeQuery<T1, T2, T3, T4, T5> Query { get; private set; } = null!;

    internal override void AddStore(EntityStore store)
    {
        base.AddStore(store);
        Query = store.Query<T1, T2, T3, T4, T5>();
    }
}
