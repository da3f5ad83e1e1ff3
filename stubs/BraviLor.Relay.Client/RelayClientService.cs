// Stand-in for BraviLor.Relay.Client.RelayClientService: keeps the session's numbers as the relay connection comes and
// goes, and logs it.
using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Api.State;
using BraviLor.Relay.Client.State;
using Microsoft.Extensions.Logging;

namespace BraviLor.Relay.Client;

public sealed class RelayClientService(ClientState state, HotSwappableRelayClient relay, NetworkSessionStats stats, ILogger logger)
    : IHostedService, IDisposable
{
    public void OnScopeStart()
    {
        state.OnConnected += OnConnected;
        state.OnDisconnected += OnDisconnected;
    }

    public void Dispose()
    {
        state.OnConnected -= OnConnected;
        state.OnDisconnected -= OnDisconnected;
    }

    /// <summary>Takes the connection's round trip time into the session's numbers.</summary>
    public void UpdatePing() => stats.PingMs = relay.Current?.Ping ?? 0;

    private void OnConnected(PlayerId player)
    {
        stats.SessionId = Guid.NewGuid().ToString();
        logger.LogInformation("Relay session {Session} started as player {Player}", stats.SessionId, player);
    }

    private void OnDisconnected() => logger.LogInformation("Relay session {Session} ended", stats.SessionId);
}
