using BraviLor.SDK.Attributes;

namespace OblivionMp.ChatMod.Common;

/// <summary>
/// Every chat RPC, declared once so the client and the server agree on the wire.
/// </summary>
[RpcContracts]
public static class ChatRpcContracts
{
    /// <summary>A client typed a line.</summary>
    [ClientToServer]
    public static void SubmitMessage(string text) => _ = text;

    /// <summary>A line for a chat window to show.</summary>
    [ServerToClient]
    public static void DeliverMessage(ChatLine line) => _ = line;
}
