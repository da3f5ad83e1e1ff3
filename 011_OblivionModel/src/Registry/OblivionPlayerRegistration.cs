/*
 * Registers player components with IPlayerComponentRegistry as ready-made instances: a save-layer
 * marker first, then five components built with their parameterless constructors.
 */
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Saves;
using BraviLor.Api.ECS.Registry;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace BraviLor.Relay.Common.Oblivion.ECS.Registry;

internal class OblivionPlayerRegistration : IPlayerComponentRegistration
{
    public void Register(IPlayerComponentRegistry registry)
    {
        // SaveLayer.Player mirrors SaveLayer.World in the world registration, and this type has no
        // networked delivery entry.
        registry.RegisterComponent(new SaveLayerComponent(SaveLayer.Player));
        registry.RegisterComponent(new PlayerSaveStateComponent());
        registry.RegisterComponent(new NicknameComponent());
        registry.RegisterComponent(new JournalComponent());
        registry.RegisterComponent(new DialogueComponent());
        registry.RegisterComponent(new SpokenTopicsComponent());
    }
}
