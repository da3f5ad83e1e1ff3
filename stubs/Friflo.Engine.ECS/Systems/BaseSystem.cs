// Stand-in for Friflo.Engine.ECS.Systems: systems in groups under a root bound to a store. Updating the root updates
// each enabled system in the order it was added; a query system visits its query in OnUpdate.
namespace Friflo.Engine.ECS.Systems;

public struct UpdateTick
{
    public float deltaTime;
    public float time;

    public UpdateTick(float deltaTime, float time)
    {
        this.deltaTime = deltaTime;
        this.time = time;
    }
}

public abstract class BaseSystem
{
    public bool Enabled { get; set; } = true;

    public string Name => GetType().Name;

    public SystemGroup? ParentGroup { get; internal set; }

    public UpdateTick Tick { get; private set; }

    protected EntityStore? Store { get; private set; }

    public void Update(UpdateTick tick)
    {
        if (!Enabled)
            return;
        Tick = tick;
        OnUpdateGroup();
    }

    /// <summary>What one update does; a group updates its children, a query system runs OnUpdate.</summary>
    protected virtual void OnUpdateGroup()
    {
    }

    internal virtual void AddStore(EntityStore store) => Store = store;
}

public abstract class QuerySystemBase : BaseSystem
{
    protected override void OnUpdateGroup() => OnUpdate();

    protected virtual void OnUpdate()
    {
    }
}

public class SystemGroup : BaseSystem
{
    private readonly List<BaseSystem> _children = [];

    public SystemGroup(string name) => GroupName = name;

    public string GroupName { get; }

    public IReadOnlyList<BaseSystem> ChildSystems => _children;

    public void Add(BaseSystem system)
    {
        if (system.ParentGroup != null)
            throw new InvalidOperationException($"{system.Name} is already in a group");
        system.ParentGroup = this;
        _children.Add(system);
        if (Store != null)
            system.AddStore(Store);
    }

    /// <summary>The first system of a type in this group or below it.</summary>
    public T? FindSystem<T>() where T : BaseSystem
    {
        foreach (var child in _children)
        {
            if (child is T found)
                return found;
            if (child is SystemGroup group && group.FindSystem<T>() is { } nested)
                return nested;
        }
        return null;
    }

    protected override void OnUpdateGroup()
    {
        foreach (var child in _children.ToArray())
            child.Update(Tick);
    }

    internal override void AddStore(EntityStore store)
    {
        base.AddStore(store);
        foreach (var child in _children)
            child.AddStore(store);
    }
}

public sealed class SystemRoot : SystemGroup
{
    public SystemRoot(EntityStore store, string name = "Systems") : base(name) => AddStore(store);
}
