// Stand-in for BraviLor.Api.Multiplayer.Serialization.DefaultRelaySerializerRegistration: the default serializer set.
namespace BraviLor.Api.Multiplayer.Serialization;

public sealed class DefaultRelaySerializerRegistration : IRelaySerializerRegistration
{
}
