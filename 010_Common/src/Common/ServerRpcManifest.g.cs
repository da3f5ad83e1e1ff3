using System.ComponentModel;

namespace OblivionMp.ChatMod.Common;

/// <summary>
/// Offset reservation and message codes for <see cref="ChatRpcContracts"/>.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class ServerRpcManifest
{
    public const string Id = "OblivionMp.ChatMod.Common";

    public static ushort Offset { get; set; }

    public static ushort ClientOffset { get; set; }

    public const ushort TotalEventCount = 2;

    public const ushort TotalClientEventCount = 0;

    public const BraviLor.Api.Multiplayer.Protocol.Enums.RelayMessageCode DeliverMessageCode = (BraviLor.Api.Multiplayer.Protocol.Enums.RelayMessageCode)13;

    public const BraviLor.Api.Multiplayer.Protocol.Enums.RelayMessageCode SubmitMessageCode = (BraviLor.Api.Multiplayer.Protocol.Enums.RelayMessageCode)14;
}
