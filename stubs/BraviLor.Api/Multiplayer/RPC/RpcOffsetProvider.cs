// Stand-in for BraviLor.Api.Multiplayer.RPC.RpcOffsetProvider: hands out consecutive ranges of message code offsets,
// one per manifest, starting at 0 (a manifest's own codes start after the relay's core codes).
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Api.Serialization;

namespace BraviLor.Api.Multiplayer.RPC;

public sealed class RpcOffsetProvider
{
    private ushort _next;

    public VarUShort GetNextOffset(ushort count, MessageRouting routing)
    {
        var offset = _next;
        _next = checked((ushort)(_next + count));
        return offset;
    }
}
