/*
 * Pairs an entity with the entity api that located it and routes every component read, archetype
 * test and field write through that api. A default handle has no api, so it reads as dead and any
 * call that needs the api throws.
 */
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Archetypes;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Entities;

/// <summary>
/// One entity of the host's store, reached through the entity api that located it. Archetype views wrap it.
/// </summary>
public readonly struct EntityHandle
{
    private readonly IEntityApi? _api;

    internal EntityHandle(RawEntity entity, IEntityApi api)
    {
        Raw = entity;
        _api = api;
    }

    public int Id => Raw.Id;

    internal RawEntity Raw { get; }

    internal IEntityApi Api => _api ?? throw new InvalidOperationException("The entity handle is empty.");

    /// <summary>
    /// The allows ref struct constraint lets ref-struct archetype views, such as chunk views, be
    /// passed here.
    /// </summary>
    public static EntityHandle Of<T>(in T shape) where T : IEntityShape, allows ref struct => shape.Handle;

    /// <summary>The handle of another entity of the same store, as chunk views make from their chunk's prototype.</summary>
    public EntityHandle For(RawEntity entity) => new(entity, Api);

    public bool IsAlive() => _api != null && _api.IsAlive(Raw);

    /// <summary>
    /// Unlike HasComponent, this does not check liveness; the api locates the component's memory,
    /// and the result is a ref into the host's store.
    /// </summary>
    public ref T GetComponent<T>() where T : struct, IComponent =>
        ref Api.Locate(Raw, Api.ComponentIdOf(typeof(T))).As<T>();

    public bool HasComponent<T>() where T : struct, IComponent =>
        IsAlive() && Api.HasComponents(Raw, ComponentSet.Of<T>());

    /// <summary>
    /// Checking first means a missing component or a dead entity gives default and false, and the
    /// locate call is never reached.
    /// </summary>
    public bool TryGetComponent<T>(out T component) where T : struct, IComponent
    {
        if (HasComponent<T>())
        {
            component = GetComponent<T>();
            return true;
        }

        component = default;
        return false;
    }

    /// <summary>
    /// default(T) is used only for its Components set; the entity must hold every component in it.
    /// </summary>
    public bool Is<T>() where T : struct, IArchetypeQueryable =>
        IsAlive() && Api.HasComponents(Raw, default(T).Components);

    public T As<T>() where T : struct, IArchetypeQueryable =>
        TryAs(out T archetype)
            ? archetype
            : throw new InvalidCastException($"Entity {Id} is not a {typeof(T).Name}.");

    public bool TryAs<T>(out T archetype) where T : struct, IArchetypeQueryable
    {
        bool matches = Is<T>();
        // The view is built over this very handle, so it reads and writes the same entity.
        archetype = matches ? new T { Handle = this } : default;
        return matches;
    }

    public bool Write<TComponent, TValue>(ref TComponent component, Field<TComponent, TValue> field, TValue value, WriteKind kind)
        where TComponent : struct, IComponent =>
        Api.Write(Raw, ref component, field, value, kind);

    /// <summary>
    /// Fetches the component by ref and passes it to the ref overload, so the api writes into the
    /// stored component itself.
    /// </summary>
    public bool Write<TComponent, TValue>(Field<TComponent, TValue> field, TValue value, WriteKind kind = default)
        where TComponent : struct, IComponent =>
        Write(ref GetComponent<TComponent>(), field, value, kind);

    public bool Mirrors<TComponent, TValue>(Field<TComponent, TValue> field) where TComponent : struct, IComponent =>
        Api.Mirrors(Raw, in GetComponent<TComponent>(), field);

    public void Predict<TComponent, TValue>(Field<TComponent, TValue> field, TValue value, string member)
        where TComponent : struct, INetworkedComponent =>
        Api.Predict(Raw, field, value, member);

    public void ReplaceIndexed<TComponent, TKey>(in TComponent component) where TComponent : struct, IIndexedComponent<TKey> =>
        Api.ReplaceIndexed<TComponent, TKey>(Raw, component);
}
