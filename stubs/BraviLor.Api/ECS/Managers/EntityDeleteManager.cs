// Stand-in for BraviLor.Api.ECS.Managers' delete handling: before the store deletes an entity, each registered
// IEntityDeleteImpl lets go of what the entity held (native objects, native lists).
using Friflo.Engine.ECS;

namespace BraviLor.Api.ECS.Managers;

public interface IEntityDeleteImpl
{
    void OnEntityDelete(Entity entity);
}

public sealed class EntityDeleteManager : IDisposable
{
    private readonly EntityStore _store;
    private readonly IEntityDeleteImpl[] _impls;

    public EntityDeleteManager(EntityStore store, IEnumerable<IEntityDeleteImpl> impls)
    {
        _store = store;
        _impls = impls.ToArray();
        _store.OnEntityDelete += OnEntityDelete;
    }

    public void Dispose() => _store.OnEntityDelete -= OnEntityDelete;

    private void OnEntityDelete(Entity entity)
    {
        foreach (var impl in _impls)
            impl.OnEntityDelete(entity);
    }
}

/// <summary>Disposes the disposable components (those holding native lists) of a deleted entity.</summary>
public sealed class DisposableEntityDeleteImpl : IEntityDeleteImpl
{
    public void OnEntityDelete(Entity entity) => entity.Store.DisposeComponents(entity.Id);
}
