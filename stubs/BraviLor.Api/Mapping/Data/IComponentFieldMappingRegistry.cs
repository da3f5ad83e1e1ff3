// Stand-in for BraviLor.Api.Mapping.Data.IComponentFieldMappingRegistry: whether a component of an entity may be read
// from the game or written to it now, with the policy that decided.
using BraviLor.Api.Mapping.Policies.Data;
using Friflo.Engine.ECS;

namespace BraviLor.Api.Mapping.Data;

public interface IComponentFieldMappingRegistry
{
    bool CanLoadFromGame<TComponent>(Entity entity, out IMappingDataPolicy<Entity> policy) where TComponent : struct, IComponent;

    bool CanSyncToGame<TComponent>(Entity entity, out IMappingDataPolicy<Entity> policy) where TComponent : struct, IComponent;
}
