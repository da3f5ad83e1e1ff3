/*
 * Runs each Oblivion registration against its own empty registry and checks a sample of what lands
 * there. The sample covers the player save layer and journal, world scaling, cell discovery, the
 * appearance native type, and the delivery method chosen for two networked components.
 */
using BraviLor.Api.ECS.Registry;
using BraviLor.Api.Multiplayer.ECS.Registry;
using BraviLor.Api.Saves;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Registry;
using LiteNetLib;

namespace BraviLor.Relay.Common.Oblivion.Tests;

public class RegistrationTests
{
    [Fact]
    public void The_registrations_register_their_components()
    {
        var players = new PlayerComponentRegistry();
        new OblivionPlayerRegistration().Register(players);
        var world = new WorldComponentRegistry();
        new OblivionWorldRegistration().Register(world);
        var cells = new CellComponentRegistry();
        new OblivionCellRegistration().Register(cells);
        var natives = new NativeComponentRegistry();
        new OblivionNativeRegistration().Register(natives);
        var networked = new NetworkedComponentRegistry();
        new OblivionNetworkedComponentRegistration().Register(networked);

        // The property pattern requires a SaveLayerComponent whose Layer is Player, not just any
        // save layer.
        Assert.Contains(players.Components, c => c is SaveLayerComponent { Layer: SaveLayer.Player });
        Assert.Contains(players.Components, c => c is JournalComponent);
        Assert.Contains(world.Components, c => c is ScalingComponent);
        Assert.Contains(cells.Components, c => c is CellDiscoveryComponent);
        Assert.Contains(typeof(AppearanceComponent), natives.GetComponentTypes());
        // Movement is registered for unreliable delivery, while the enchanted item form below is
        // registered for reliable ordered delivery.
        Assert.Equal(DeliveryMethod.Unreliable, networked.DeliveryMethods[typeof(AnimationMovementComponent)]);
        Assert.Equal(DeliveryMethod.ReliableOrdered, networked.DeliveryMethods[typeof(EnchantedItemFormComponent)]);
    }
}
