// Stand-in for BraviLor.Api.Mapping's MappedEntityManager<T> and Data.ComponentFieldMappingRegistry: the entity whose
// MappingComponent holds a game object, and whether a component of an entity may be read from or written to the game
// now (by its mapping policy).
using System.Diagnostics.CodeAnalysis;
using BraviLor.Api.ECS.Components;
using BraviLor.Api.Mapping.Policies.Data;
using BraviLor.Relay.Client.Mapping.Policies;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Mapping
{
    public sealed class MappedEntityManager<T>(EntityStore store) : IMappedEntityManager<T> where T : unmanaged
    {
        public bool IsMapped(T gameObject, [NotNullWhen(true)] out Entity? entity)
        {
            entity = null;
            if (EqualityComparer<T>.Default.Equals(gameObject, default))
                return false;
            foreach (var candidate in store.Query<MappingComponent<T>>().Entities)
            {
                if (EqualityComparer<T>.Default.Equals(candidate.GetComponent<MappingComponent<T>>().GameObject, gameObject))
                {
                    entity = candidate;
                    return true;
                }
            }
            return false;
        }
    }
}

namespace BraviLor.Api.Mapping.Data
{
    public sealed class ComponentFieldMappingRegistry(IMappingPolicyDirectory policies) : IComponentFieldMappingRegistry
    {
        public bool CanLoadFromGame<TComponent>(Entity entity, out IMappingDataPolicy<Entity> policy) where TComponent : struct, IComponent
        {
            policy = ((MappingPolicyDirectory)policies).DataPolicy<TComponent, Entity>();
            return policy.CanLoadFromGame(entity);
        }

        public bool CanSyncToGame<TComponent>(Entity entity, out IMappingDataPolicy<Entity> policy) where TComponent : struct, IComponent
        {
            policy = ((MappingPolicyDirectory)policies).DataPolicy<TComponent, Entity>();
            return policy.CanSyncToGame(entity);
        }
    }
}
