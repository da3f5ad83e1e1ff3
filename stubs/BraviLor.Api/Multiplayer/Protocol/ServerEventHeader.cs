// Stand-in for BraviLor.Api.Multiplayer.Protocol.ServerEventHeader: what the relay tells a handler about a message.
using BraviLor.Api.Idents;

namespace BraviLor.Api.Multiplayer.Protocol;

public readonly struct ServerEventHeader
{
    public ServerEventHeader(PlayerId sender) { Sender = sender; }

    public PlayerId Sender { get; }
}
