// Stand-in for BraviLor.Api.Multiplayer.ECS.Registry.INetworkedComponentRegistry: collects the networked component
// types, each with the delivery method its changes are sent with.
using BraviLor.Api.Multiplayer.ECS.Components;
using LiteNetLib;

namespace BraviLor.Api.Multiplayer.ECS.Registry;

public interface INetworkedComponentRegistry
{
    void RegisterComponent<T>(DeliveryMethod deliveryMethod) where T : struct, INetworkedComponent;
}
