// Stand-in for BraviLor.Api.Multiplayer.RPC.RpcOffsetProvider: hands out consecutive ranges of message code offsets,
// one per manifest or RPC class, starting at 0. The client keeps one provider per key (OffsetProviderKey).
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Api.Serialization;

namespace BraviLor.Api.Multiplayer.RPC;

public sealed class RpcOffsetProvider
{
    private ushort _next;

    /// <summary>The offset the next range starts at.</summary>
    public ushort CurrentOffset => _next;

    public VarUShort GetNextOffset(ushort count, MessageRouting routing = MessageRouting.Default)
    {
        var offset = _next;
        _next = checked((ushort)(_next + count));
        return offset;
    }
}

/// <summary>The client's offset providers: server RPC manifests, client RPC classes, and the two kept for mods.</summary>
public enum OffsetProviderKey
{
    Server,
    Client,
    Perm,
    Temp,
}
