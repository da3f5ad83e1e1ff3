// Stand-in for BraviLor.Api.Multiplayer.Serialization.IRelaySerializer: the serializer handed to RPC handlers.
namespace BraviLor.Api.Multiplayer.Serialization;

public interface IRelaySerializer
{
}
