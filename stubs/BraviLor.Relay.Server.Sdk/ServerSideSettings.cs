// Stand-in for BraviLor.Relay.Server.Sdk.ServerSideSettings: which side the loaded mods run on.
namespace BraviLor.Relay.Server.Sdk;

public sealed class ServerSideSettings
{
    private ServerSideSettings(bool isServer)
    {
        IsServer = isServer;
    }

    public bool IsServer { get; }

    public static ServerSideSettings ServerSide() => new(true);
}
