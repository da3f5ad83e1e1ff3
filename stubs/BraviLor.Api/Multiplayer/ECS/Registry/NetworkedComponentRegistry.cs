// Stand-in for BraviLor.Api.Multiplayer.ECS.Registry.NetworkedComponentRegistry: keeps the networked component types
// with their delivery methods; a type registered again keeps its first method.
using BraviLor.Api.Multiplayer.ECS.Components;
using LiteNetLib;

namespace BraviLor.Api.Multiplayer.ECS.Registry;

public sealed class NetworkedComponentRegistry : INetworkedComponentRegistry
{
    private readonly Dictionary<Type, DeliveryMethod> _deliveryMethods = [];

    public IReadOnlyDictionary<Type, DeliveryMethod> DeliveryMethods => _deliveryMethods;

    public void RegisterComponent<T>(DeliveryMethod deliveryMethod) where T : struct, INetworkedComponent
        => _deliveryMethods.TryAdd(typeof(T), deliveryMethod);
}
