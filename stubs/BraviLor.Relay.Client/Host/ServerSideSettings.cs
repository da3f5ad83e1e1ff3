// Stand-in for BraviLor.Relay.Client.Host.ServerSideSettings: which side the loaded mods run on (here: the client).
namespace BraviLor.Relay.Client.Host;

public sealed class ServerSideSettings
{
    private ServerSideSettings(bool isServer) => IsServer = isServer;

    public bool IsServer { get; }

    public static ServerSideSettings Client() => new(false);
}
