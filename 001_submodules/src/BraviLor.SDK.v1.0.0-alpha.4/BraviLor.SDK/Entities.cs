using System;
using System.ComponentModel;
using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;

namespace BraviLor.SDK.Entities;

public interface IEntitiesBase
{
    /// <summary>Create a new entity with the given archetype, in the available scope</summary>
    T Create<T>()
        where T : struct, IArchetype;

    /// <inheritdoc cref="World"/>
    World World { get; }

    /// <summary>Lookup an entity by indexed component key</summary>
    bool TryLookup<T, TKey>(TKey key, out T shape)
        where T : struct, IArchetypeQueryable, IIndexed<TKey>;

    /// <summary>
    /// Create a new entity with the given archetype, in a specific scope, use with caution, this impacts game
    /// internals in several ways.
    /// </summary>
    T Create<T>(Scope scope)
        where T : struct, IArchetype;

    /// <summary>Read the nearest ancestor tagged with Scope by entity shape.</summary>
    bool TryGetScope<TShape, TScope>(in TShape shape, out TScope scope)
        where TShape : struct, IEntityShape, allows ref struct
        where TScope : struct, IArchetypeQueryable, IScope;

    /// <summary>Read the nearest ancestor tagged with Scope by handle.</summary>
    bool TryGetScope<TScope>(in EntityHandle handle, out TScope scope)
        where TScope : struct, IArchetypeQueryable, IScope;
}

internal interface IEntityApi
{
    /// <summary>Component's sparse-array slot - chunk layout input, not a generic query key. Cached.</summary>
    int ComponentIdOf(Type type);

    /// <summary>Precise single located - panics on miss.</summary>
    ComponentRef Locate(RawEntity rawEntity, int componentId);

    /// <summary>Atomic remove+reindex for one component whose type carries <see cref="IIndexedComponent{TKey}"/>'s key.
    /// Entity-meta delegates reindex through this seam so entities does not own the component's key.</summary>
    void ReplaceIndexed<TComponent, TKey>(RawEntity rawEntity, TComponent component)
        where TComponent : struct, IIndexedComponent<TKey>;

    /// <summary>Bounded ECS-truth buffer for mod query construction.</summary>
    EntityBuffer CollectInScope(RawEntity scope, ComponentSet components);

    /// <summary>Constant-time child-to-scope lookup.</summary>
    bool TryGetScope(RawEntity entity, out RawEntity scope);

    /// <summary>Constant-time indexed key lookup behind the declared component-to-index mapping.</summary>
    bool TryFindByIndex<TComponent, TKey>(TKey key, out RawEntity entity)
        where TComponent : struct, IIndexedComponent<TKey>;

    /// <summary>True when a handler's declared write on this entity's component reaches game memory.</summary>
    bool Allows(RawEntity rawEntity, Type component, WriteKind kind);

    /// <summary>True when any live registered slot of one component starts with the requested field value.</summary>
    bool Mirrors<TComponent, TValue>(RawEntity rawEntity, in TComponent component, Field<TComponent, TValue> field)
        where TComponent : struct, IComponent;

    /// <summary>Apply through the declared-kind seam - Override never mirrors.</summary>
    bool Write<TComponent, TValue>(
        RawEntity rawEntity,
        ref TComponent component,
        Field<TComponent, TValue> field,
        TValue value,
        WriteKind kind)
        where TComponent : struct, IComponent;

    /// <summary>True if every declared write has an incoming-apply carrier; Both includes absence in that direction.</summary>
    bool ShouldApplyToGame(RawEntity rawEntity, Type component);

    /// <summary>
    /// Locally predicts a field AND carries it to peers via the component's outgoing replication carrier,
    /// so peers converge on the same prediction rather than the raw input. The replication decision is taken
    /// once in <see cref="EntityApi"/> (next to the authority check), not at the api call site.
    /// </summary>
    void Predict<TComponent, TValue>(
        RawEntity rawEntity,
        Field<TComponent, TValue> field,
        TValue value,
        string member)
        where TComponent : struct, INetworkedComponent;

    // Thin ECS seam - the sole arch-level facade EntitiesProvider calls, so per-file Entities<F1,F2>
    // is interchangeable. The coordinator shell still wraps Query<F> with [LockParameters] directly.

    bool IsAlive(RawEntity rawEntity);

    bool HasComponents(RawEntity rawEntity, ComponentSet components);

    RawEntity Create(ComponentSet components,
        RawEntity? scope = null,
        PlayerId? owner = null);

    bool Delete(RawEntity rawEntity);

    void EnterQuery();

    void LeaveQuery();
}

/// <summary>How a handler writes through its archetype view. Mirror writes local and game memory;
/// Override writes local and leaves the server-owned game value authoritative.</summary>
public enum WriteKind : byte
{
    Mirror,
    Override,
}
