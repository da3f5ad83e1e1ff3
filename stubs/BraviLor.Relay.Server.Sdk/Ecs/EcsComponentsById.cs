// Stand-in for BraviLor.Relay.Server.Sdk.Ecs.EcsComponentsById: an entity's components reached by component id.
namespace BraviLor.Relay.Server.Sdk.Ecs;

public sealed unsafe class EcsComponentsById(EcsApi ecs)
{
    public void* Get(int entity, int componentId) => ecs.GetComponent(entity, componentId);
}
