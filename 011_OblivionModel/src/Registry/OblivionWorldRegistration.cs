/*
 * Registers world components with IWorldComponentRegistry as instances: a SaveLayerComponent
 * tagged SaveLayer.World, then six default-constructed components, each of which also gets
 * ReliableOrdered delivery in the networked registration.
 */
using BraviLor.Api.Saves;
using BraviLor.Api.ECS.Registry;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace BraviLor.Relay.Common.Oblivion.ECS.Registry;

internal class OblivionWorldRegistration : IWorldComponentRegistration
{
    public void Register(IWorldComponentRegistry registry)
    {
        registry.RegisterComponent(new SaveLayerComponent(SaveLayer.World));
        registry.RegisterComponent(new WorldStateComponent());
        registry.RegisterComponent(new DifficultyComponent());
        registry.RegisterComponent(new ScalingComponent());
        registry.RegisterComponent(new ScriptPolicyDefaultComponent());
        registry.RegisterComponent(new ServerRefIdsComponent());
        registry.RegisterComponent(new LoadOrderComponent());
    }
}
