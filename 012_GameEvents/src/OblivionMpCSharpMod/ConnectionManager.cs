using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client;
using BraviLor.Relay.Client.State;
using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod;

/// <summary>The relay session as the game's loads see it: whether it was connected, and the area the server had the player in.</summary>
internal readonly record struct ReconnectSession(bool WasConnected, AreaId? ServerArea);

/// <summary>
/// Runs the relay connection for the game: connects at start and carries the session across a load (cleaned up before
/// the game unloads, restored after it loaded). The level's own area is asked for by the level transition controller.
/// </summary>
internal sealed class ConnectionManager(
    HotSwappableRelayClient relay,
    ClientState clientState,
    OblivionMpEventBus eventBus,
    ILogger logger) : IHostedService, IDisposable
{
    private AreaId? _restoreArea;
    private bool _restoring;
    private bool _cleaningUp;

    public bool IsRunning { get; private set; }

    /// <summary>Keeps the connection up across loads (only the area is left).</summary>
    public bool NoDisconnect { get; set; }

    public void OnScopeStart() => clientState.OnConnected += OnConnected;

    public void Dispose() => clientState.OnConnected -= OnConnected;

    public void Start()
    {
        var connection = relay.Current ?? throw new InvalidOperationException("The relay was not set up (RelayUtils.InitRelay).");
        connection.Connect();
        IsRunning = true;
    }

    public void Stop()
    {
        relay.Current?.Disconnect();
        IsRunning = false;
    }

    public ReconnectSession CaptureSession() => new(clientState.IsConnected, clientState.CurrentAreaId);

    /// <summary>After a load: reconnect if the session was connected, and go back to its area.</summary>
    public void BeginRestoreAfterLoad(bool wasConnected, AreaId? serverArea)
    {
        _cleaningUp = false;
        _restoring = wasConnected;
        _restoreArea = serverArea;
        if (!wasConnected)
            return;
        if (relay.Current is { IsConnected: false, IsConnecting: false } connection)
            connection.Connect();
        else if (clientState.IsConnected)
            RequestArea(serverArea);
        logger.LogInformation("Restoring the relay session after a load (area {Area})", serverArea);
    }

    public bool IsRestoreAfterLoadComplete() =>
        !_restoring || clientState.IsConnected && (_restoreArea == null || clientState.CurrentAreaId == _restoreArea);

    /// <summary>Before an unload: the area is left, and unless the connection is kept, it ends.</summary>
    public void BeginCleanUpBeforeUnload()
    {
        _restoring = false;
        _cleaningUp = true;
        if (clientState.IsConnected)
            RequestArea(null);
        if (!NoDisconnect)
            relay.Current?.Disconnect();
    }

    public bool IsCleanUpBeforeUnloadComplete() =>
        !_cleaningUp || clientState.CurrentAreaId == null && (NoDisconnect || !clientState.IsConnected);

    /// <summary>Reconnected while restoring and before the new level plays: back to the session's area.</summary>
    private void OnConnected(PlayerId player)
    {
        if (_restoring && _restoreArea != null && !eventBus.IsGameplayLevel)
            RequestArea(_restoreArea);
    }

    private void RequestArea(AreaId? area)
    {
        logger.LogInformation(area == null ? "Asking the relay to leave the area" : "Asking the relay for area {Area}", area);
        relay.RequestArea(area);
    }
}
