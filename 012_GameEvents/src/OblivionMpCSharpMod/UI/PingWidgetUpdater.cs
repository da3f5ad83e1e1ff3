using BraviLor.Api.DI;
using BraviLor.Api.ECS.Worlds;
using BraviLor.Relay.Client;
using Friflo.Engine.ECS.Systems;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// Keeps the ping widget fed from the relay connection: each ECS tick it shows the connection's round trip time while
/// the connection is up, and hides the widget while it is not.
/// </summary>
internal sealed class PingWidgetUpdater(Store world, HotSwappableRelayClient relay, PingIndicatorWidget widget)
    : BaseSystem, IHostedService
{
    public void OnScopeStart() => world.SystemRoot.Add(this);

    protected override void OnUpdateGroup()
    {
        if (relay.Current is { IsConnected: true } connection)
            widget.Show(connection.Ping);
        else
            widget.Hide();
    }
}
