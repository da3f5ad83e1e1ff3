// Stand-in for BraviLor.Api.Multiplayer.Protocol.Enums.MessageRouting: how the relay routes a range of message codes.
namespace BraviLor.Api.Multiplayer.Protocol.Enums;

public enum MessageRouting
{
    Default
}
