// Stand-in for BraviLor.Api.Multiplayer.Serialization.RelaySerializer: the relay serializer over a registration.
namespace BraviLor.Api.Multiplayer.Serialization;

public sealed class RelaySerializer(IRelaySerializerRegistration registration) : IRelaySerializer
{
    public IRelaySerializerRegistration Registration { get; } = registration;
}
