using System.Runtime.CompilerServices;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Client.Entities;

/// <summary>
/// The client's entity api: the entities of the client's world store, with their components read and written in
/// place. An entity's scope is the scope entity its <see cref="InScopeComponent"/> names.
/// </summary>
internal sealed unsafe class ClientEntityApi(Store world) : IEntityApi
{
    private readonly EntityStore _store = world.Entities;
    private readonly List<Type> _componentIds = new();
    private readonly Dictionary<(Type Component, object Key), RawEntity> _indexes = new();

    /// <summary>The SDK's handle of an entity of the world store.</summary>
    public EntityHandle Handle(Entity entity) => new(new RawEntity(entity.Id), this);

    /// <summary>Runs the archetype create handlers of an entity the relay replicated.</summary>
    public void RunCreateHandlers(Entity entity) => CreateHandlerRegistry.Run(Handle(entity));

    /// <summary>Runs the archetype delete handlers of an entity about to be deleted.</summary>
    public void RunDeleteHandlers(Entity entity) => DeleteHandlerRegistry.Run(Handle(entity));

    public int ComponentIdOf(Type type)
    {
        var id = _componentIds.IndexOf(type);
        if (id >= 0)
            return id;
        _componentIds.Add(type);
        return _componentIds.Count - 1;
    }

    public ComponentRef Locate(RawEntity rawEntity, int componentId)
    {
        var memory = _store.GetComponentPointer(rawEntity.Id, _componentIds[componentId]);
        if (memory == null)
            throw new InvalidOperationException($"Entity {rawEntity.Id} has no {_componentIds[componentId].Name}.");
        return new ComponentRef(memory);
    }

    public void ReplaceIndexed<TComponent, TKey>(RawEntity rawEntity, TComponent component)
        where TComponent : struct, IIndexedComponent<TKey>
    {
        ref var stored = ref Locate(rawEntity, ComponentIdOf(typeof(TComponent))).As<TComponent>();
        _indexes.Remove((typeof(TComponent), stored.GetIndexedValue()!));
        stored = component;
        _indexes[(typeof(TComponent), component.GetIndexedValue()!)] = rawEntity;
    }

    public EntityBuffer CollectInScope(RawEntity scope, ComponentSet components) =>
        new(Matching(components).Where(id => TryGetScope(new RawEntity(id), out var s) && s == scope).ToArray());

    public bool TryGetScope(RawEntity entity, out RawEntity scope)
    {
        var inScope = _store.GetComponentPointer(entity.Id, typeof(InScopeComponent));
        scope = inScope == null ? default : new RawEntity(((InScopeComponent*)inScope)->ScopeEntity.Id);
        return scope.Id != 0;
    }

    /// <summary>An indexed key finds the entity whose component holds it (the store is small: a scan, then kept).</summary>
    public bool TryFindByIndex<TComponent, TKey>(TKey key, out RawEntity entity)
        where TComponent : struct, IIndexedComponent<TKey>
    {
        if (_indexes.TryGetValue((typeof(TComponent), key!), out entity) && IsAlive(entity)
            && EqualityComparer<TKey>.Default.Equals(_store.GetEntityById(entity.Id).GetComponent<TComponent>().GetIndexedValue(), key))
            return true;
        foreach (var id in _store.EntitiesWith(typeof(TComponent)))
        {
            if (EqualityComparer<TKey>.Default.Equals(_store.GetEntityById(id).GetComponent<TComponent>().GetIndexedValue(), key))
            {
                entity = new RawEntity(id);
                _indexes[(typeof(TComponent), key!)] = entity;
                return true;
            }
        }
        entity = default;
        return false;
    }

    /// <summary>A client writes what it owns; the others' entities are the server's word.</summary>
    public bool Allows(RawEntity rawEntity, Type component, WriteKind kind) => IsAlive(rawEntity);

    public bool Mirrors<TComponent, TValue>(RawEntity rawEntity, in TComponent component, Field<TComponent, TValue> field)
        where TComponent : struct, IComponent => IsAlive(rawEntity);

    public bool Write<TComponent, TValue>(RawEntity rawEntity, ref TComponent component, Field<TComponent, TValue> field, TValue value, WriteKind kind)
        where TComponent : struct, IComponent
    {
        if (!Allows(rawEntity, typeof(TComponent), kind))
            return false;
        if (kind == WriteKind.Mirror)
            field.SetFromApi(ref component, value, rawEntity.Id);
        else
            field.Set(ref component, value);
        return true;
    }

    /// <summary>The game plays what the client's systems hand it; a live entity's components go to the game.</summary>
    public bool ShouldApplyToGame(RawEntity rawEntity, Type component) => IsAlive(rawEntity);

    /// <summary>The prediction is written as the api writes, so it is replicated with the component.</summary>
    public void Predict<TComponent, TValue>(RawEntity rawEntity, Field<TComponent, TValue> field, TValue value, string member)
        where TComponent : struct, INetworkedComponent
    {
        ref var component = ref Locate(rawEntity, ComponentIdOf(typeof(TComponent))).As<TComponent>();
        field.SetFromApi(ref component, value, rawEntity.Id);
    }

    public bool IsAlive(RawEntity rawEntity) => rawEntity.Id != 0 && _store.IsAlive(rawEntity.Id);

    public bool HasComponents(RawEntity rawEntity, ComponentSet components) =>
        IsAlive(rawEntity) && components.Types.All(type => _store.GetComponentPointer(rawEntity.Id, type) != null);

    public RawEntity Create(ComponentSet components, RawEntity? scope = null, PlayerId? owner = null)
    {
        var entity = _store.CreateEntity();
        foreach (var type in components.Types)
            _store.AddComponent(entity.Id, type);
        if (scope is { } inScope)
            entity.Set(new InScopeComponent { ScopeEntity = _store.GetEntityById(inScope.Id) });
        if (owner is { } logicalOwner)
        {
            _store.AddComponent(entity.Id, typeof(MetadataComponent));
            entity.GetComponent<MetadataComponent>().Owner = logicalOwner;
        }
        return new RawEntity(entity.Id);
    }

    public bool Delete(RawEntity rawEntity)
    {
        if (!IsAlive(rawEntity))
            return false;
        _store.DeleteEntity(rawEntity.Id);
        return true;
    }

    public void EnterQuery()
    {
    }

    public void LeaveQuery()
    {
    }

    internal IReadOnlyList<int> Matching(ComponentSet components) => _store.EntitiesWith(components.Types.ToArray());
}
