// Stand-in for BraviLor.Api.Mapping's directories: the mapping policy of each component and event type, and the game
// objects mapped to entities.
using System.Diagnostics.CodeAnalysis;
using BraviLor.Api.Mapping.Policies.Data;
using BraviLor.Api.Mapping.Policies.Event;
using BraviLor.Api.Mapping.Tags;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Mapping;

public interface IMappingPolicyDirectory
{
    IMappingDataPolicy<Entity> ForData<TComponent>() where TComponent : struct, IMappingContext<Entity>;

    IMappingDataPolicy<TContext> ForData<TComponent, TContext>() where TComponent : struct, IMappingContext<TContext>;

    IMappingEventPolicy<Entity> ForEvent<TEvent>() where TEvent : struct, IEquatable<TEvent>, IMappingContext<Entity>;

    IMappingEventPolicy<TContext> ForEvent<TEvent, TContext>() where TEvent : struct, IEquatable<TEvent>, IMappingContext<TContext>
        where TContext : struct;
}

public interface IMappedEntityManager<T> where T : unmanaged
{
    bool IsMapped(T gameObject, [NotNullWhen(true)] out Entity? entity);
}
