// Stand-in for BraviLor.Api.Multiplayer.Extensions' writer helpers: the message code at the head of a relay message.
using BraviLor.Api.Multiplayer.Protocol.Enums;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Extensions;

public static class NetDataWriterExtensions
{
    public static void PutMessageCode(this NetDataWriter writer, RelayMessageCode code) => writer.Put((ushort)code);
}
