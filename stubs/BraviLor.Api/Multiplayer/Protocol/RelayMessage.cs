// Stand-in for BraviLor.Api.Multiplayer.Protocol's client messages: a RelayMessage is a code, its sender, how the relay
// hands it on and with what delivery, and a writer for its payload; CustomRelayEventHeader is what a receiving client's
// handler learns of a relayed message.
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using BraviLor.Api.Multiplayer.RPC;
using LiteNetLib;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.Protocol;

public sealed class RelayMessage
{
    private RelayMessage(RelayMessageCode code, PlayerId sender, RelayMode mode, DeliveryMethod delivery)
    {
        Code = code;
        Sender = sender;
        Mode = mode;
        Delivery = delivery;
    }

    public RelayMessageCode Code { get; }

    public PlayerId Sender { get; }

    public RelayMode Mode { get; }

    public DeliveryMethod Delivery { get; }

    public NetDataWriter Writer { get; } = new();

    public static RelayMessage ByRelayMode(RelayMessageCode code, PlayerId sender, RelayMode mode, DeliveryMethod delivery) =>
        new(code, sender, mode, delivery);
}

public readonly struct CustomRelayEventHeader(RelayMessageCode eventCode, PlayerId sender)
{
    public RelayMessageCode EventCode { get; } = eventCode;

    public PlayerId Sender { get; } = sender;
}
