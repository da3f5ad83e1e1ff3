// Stand-in for the native relay server's entity store: entities with a scope (parent) and unmanaged component memory,
// reached only through the EcsApiPointers / ArchetypePointers it hands out, as the plugin host reaches the real one.
using System.Runtime.InteropServices;
using System.Text;

namespace BraviLor.Relay.Server.Sdk.Ecs;

public sealed unsafe class InMemoryEntityStore : IDisposable
{
    private static readonly Dictionary<string, int> ComponentIds = new();
    private readonly SortedDictionary<int, StoredEntity> _entities = new();
    private GCHandle _self;
    private int _lastEntity;

    public InMemoryEntityStore()
    {
        _self = GCHandle.Alloc(this);
        var context = GCHandle.ToIntPtr(_self);
        EcsApiPointers = new EcsApiPointers
        {
            Context = context,
            GetComponentIdByName = &GetComponentIdByName,
            IsAlive = &IsAlive,
            GetComponent = &GetComponent,
            AddComponent = &AddComponent,
            RemoveComponent = &RemoveComponent,
            GetScope = &GetScope,
            Query = &Query,
        };
        ArchetypePointers = new ArchetypePointers
        {
            Context = context,
            CreateEntity = &CreateEntity,
            DeleteEntity = &DeleteEntity,
        };
    }

    public EcsApiPointers EcsApiPointers { get; }

    public ArchetypePointers ArchetypePointers { get; }

    public void Dispose()
    {
        foreach (var entity in _entities.Values)
            entity.Free();
        _entities.Clear();
        if (_self.IsAllocated)
            _self.Free();
    }

    private static InMemoryEntityStore Of(nint context) => (InMemoryEntityStore)GCHandle.FromIntPtr(context).Target!;

    [UnmanagedCallersOnly]
    private static int GetComponentIdByName(byte* name, int length)
    {
        var key = Encoding.UTF8.GetString(name, length);
        lock (ComponentIds)
        {
            if (!ComponentIds.TryGetValue(key, out var id))
                ComponentIds[key] = id = ComponentIds.Count + 1;
            return id;
        }
    }

    [UnmanagedCallersOnly]
    private static byte IsAlive(nint context, int entity) => Of(context)._entities.ContainsKey(entity) ? (byte)1 : (byte)0;

    [UnmanagedCallersOnly]
    private static void* GetComponent(nint context, int entity, int component) =>
        Of(context)._entities.TryGetValue(entity, out var stored) && stored.Components.TryGetValue(component, out var memory)
            ? (void*)memory
            : null;

    [UnmanagedCallersOnly]
    private static void* AddComponent(nint context, int entity, int component, int size)
    {
        if (!Of(context)._entities.TryGetValue(entity, out var stored))
            return null;
        if (!stored.Components.TryGetValue(component, out var memory))
            stored.Components[component] = memory = (nint)NativeMemory.AllocZeroed((nuint)Math.Max(size, 1));
        return (void*)memory;
    }

    [UnmanagedCallersOnly]
    private static byte RemoveComponent(nint context, int entity, int component)
    {
        if (!Of(context)._entities.TryGetValue(entity, out var stored) || !stored.Components.Remove(component, out var memory))
            return 0;
        NativeMemory.Free((void*)memory);
        return 1;
    }

    [UnmanagedCallersOnly]
    private static int GetScope(nint context, int entity) =>
        Of(context)._entities.TryGetValue(entity, out var stored) ? stored.Scope : 0;

    [UnmanagedCallersOnly]
    private static int Query(nint context, int* components, int count, int scope, int* result, int capacity)
    {
        var store = Of(context);
        var found = 0;
        foreach (var (id, stored) in store._entities)
        {
            if (!store.Matches(stored, components, count, scope))
                continue;
            if (found < capacity)
                result[found] = id;
            found++;
        }
        return found;
    }

    [UnmanagedCallersOnly]
    private static int CreateEntity(nint context, int scope)
    {
        var store = Of(context);
        var id = ++store._lastEntity;
        store._entities[id] = new StoredEntity(store._entities.ContainsKey(scope) ? scope : 0);
        return id;
    }

    [UnmanagedCallersOnly]
    private static byte DeleteEntity(nint context, int entity)
    {
        var store = Of(context);
        if (!store._entities.Remove(entity, out var stored))
            return 0;
        stored.Free();
        return 1;
    }

    private bool Matches(StoredEntity entity, int* components, int count, int scope)
    {
        for (var i = 0; i < count; i++)
        {
            if (!entity.Components.ContainsKey(components[i]))
                return false;
        }

        if (scope == 0)
            return true;
        for (var parent = entity.Scope; parent != 0; parent = _entities.TryGetValue(parent, out var p) ? p.Scope : 0)
        {
            if (parent == scope)
                return true;
        }
        return false;
    }

    private sealed class StoredEntity(int scope)
    {
        public int Scope { get; } = scope;

        public Dictionary<int, nint> Components { get; } = new();

        public void Free()
        {
            foreach (var memory in Components.Values)
                NativeMemory.Free((void*)memory);
            Components.Clear();
        }
    }
}
