// Stand-in for BraviLor.Api.Multiplayer.Protocol.Enums.RelayMessageCode: the wire code a relay message starts with.
namespace BraviLor.Api.Multiplayer.Protocol.Enums;

public enum RelayMessageCode : ushort
{
}
