using System.Reflection;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.Api.Multiplayer.ECS.Registry;
using BraviLor.SDK.Archetypes;
using LiteNetLib;

namespace BraviLor.SDK.Client;

/// <summary>Registers the networked components of the declared archetypes and mixins, so the client can read them.</summary>
public sealed class ReplicatedShapeRegistration : INetworkedComponentRegistration
{
    private static readonly MethodInfo RegisterComponent = typeof(INetworkedComponentRegistry).GetMethod(nameof(INetworkedComponentRegistry.RegisterComponent))!;

    public void Register(INetworkedComponentRegistry registry)
    {
        foreach (var component in ArchetypeRegistry.KnownComponents().Where(typeof(INetworkedComponent).IsAssignableFrom))
            RegisterComponent.MakeGenericMethod(component).Invoke(registry, [DeliveryMethod.ReliableOrdered]);
    }
}
