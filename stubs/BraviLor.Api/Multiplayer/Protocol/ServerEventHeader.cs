// Stand-in for BraviLor.Api.Multiplayer.Protocol.ServerEventHeader: what the relay tells a handler about a message.
using BraviLor.Api.Idents;

namespace BraviLor.Api.Multiplayer.Protocol;

public readonly struct ServerEventHeader
{
    public ServerEventHeader(PlayerId sender) { Sender = sender; }

    public ServerEventHeader(PlayerId sender, ushort eventCode) : this(sender) { EventCode = eventCode; }

    public PlayerId Sender { get; }

    /// <summary>The message's code (offset included).</summary>
    public ushort EventCode { get; }
}
