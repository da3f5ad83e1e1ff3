/*
 * Two manifests, each with an id, a static settable offset that starts at zero, an event count and
 * relay codes.
 */
using BraviLor.Api.Multiplayer.Protocol.Enums;

namespace PluginHostFixtureMod;

public static class ServerRpcManifest
{
    public const string Id = "Fixture.Mod";

    public static ushort Offset { get; set; }

    public const ushort TotalEventCount = 2;

    /// <summary>
    /// DeliverCode has the same value as OpenedEventCode, so a code alone does not show which
    /// manifest it belongs to.
    /// </summary>
    public const RelayMessageCode DeliverCode = (RelayMessageCode)13;

    public const RelayMessageCode SubmitCode = (RelayMessageCode)14;
}

public static class NetworkedEventManifest
{
    public const string Id = "Fixture.Events";

    public static ushort Offset { get; set; }

    public const ushort TotalEventCount = 1;

    public const RelayMessageCode OpenedEventCode = (RelayMessageCode)13;
}
