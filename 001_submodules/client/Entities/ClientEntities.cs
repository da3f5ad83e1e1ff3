/*
 * Hands client code its entities through ClientEntityApi. The world is found by querying for the
 * World archetype's components, keyed lookups go through IndexRegistry, and scopes are found by
 * walking up scope entities. Creating an entity asks ArchetypeRegistry for the archetype's full
 * component set before any handler runs.
 */
using System.Diagnostics.CodeAnalysis;
using BraviLor.Api.Idents;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using Friflo.Engine.ECS;

namespace BraviLor.SDK.Client.Entities;

/// <summary>The client's entities: those the relay replicated into the world, and the ones client code makes.</summary>
public interface IEntities : IEntitiesBase
{
    /// <summary>The world entity, once the relay has replicated it.</summary>
    bool TryGetWorld([MaybeNullWhen(false)] out World world);
}

/// <summary><see cref="IEntities"/> over the client's entity api. Creating and deleting run the archetypes' handlers.</summary>
internal sealed class ClientEntities(ClientEntityApi api) : IEntities
{
    public World World => TryGetWorld(out var world) ? world : throw new InvalidOperationException("The relay has not replicated the world yet.");

    public bool TryGetWorld([MaybeNullWhen(false)] out World world)
    {
        // Only the first entity matching World's components is tried; if its TryAs fails, false
        // comes back without checking others. With no match, the loop body never runs.
        foreach (var id in api.Matching(((IArchetypeQueryable)default(World)).Components))
            return new EntityHandle(new RawEntity(id), api).TryAs(out world);
        world = default;
        return false;
    }

    public T Create<T>() where T : struct, IArchetype => Create<T>(null);

    /// <summary>
    /// The scope's raw entity becomes the new entity's InScopeComponent, so later scope walks find
    /// it.
    /// </summary>
    public T Create<T>(Scope scope) where T : struct, IArchetype => Create<T>(scope.Handle.Raw);

    public bool TryLookup<T, TKey>(TKey key, out T shape) where T : struct, IArchetypeQueryable, IIndexed<TKey>
    {
        // The index only locates an entity; TryAs then confirms it really is a T. TryFind throws
        // when no index by TKey was registered for T.
        if (IndexRegistry.TryFind<T, TKey>(api, key, out var entity) && new EntityHandle(entity, api).TryAs(out shape))
            return true;
        shape = default;
        return false;
    }

    public bool TryGetScope<TShape, TScope>(in TShape shape, out TScope scope)
        where TShape : struct, IEntityShape, allows ref struct
        where TScope : struct, IArchetypeQueryable, IScope =>
        ScopeLookup.TryFind(api, shape.Handle, out scope);

    public bool TryGetScope<TScope>(in EntityHandle handle, out TScope scope)
        where TScope : struct, IArchetypeQueryable, IScope =>
        ScopeLookup.TryFind(api, handle, out scope);

    private T Create<T>(RawEntity? scope) where T : struct, IArchetype
    {
        // ComponentsOf throws for an undeclared archetype and otherwise merges own components,
        // mixins and tags. The create handlers therefore see every component before the shape is
        // returned.
        var handle = new EntityHandle(api.Create(ArchetypeRegistry.ComponentsOf<T>(), scope), api);
        CreateHandlerRegistry.Run(handle);
        return new T { Handle = handle };
    }
}
