// Stand-in for BraviLor.Api.Multiplayer.Serialization.IRelaySerializerRegistration: the serializers a relay serializer uses.
namespace BraviLor.Api.Multiplayer.Serialization;

public interface IRelaySerializerRegistration
{
}
