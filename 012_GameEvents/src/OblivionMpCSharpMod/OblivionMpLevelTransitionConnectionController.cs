using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client;
using BraviLor.Relay.Client.State;
using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod;

/// <summary>
/// Follows the game's level transitions with the relay session: a gameplay level that begins play puts the player in
/// its area (as soon as the relay is connected), and a level that ends play takes the player out of it.
/// </summary>
internal sealed class OblivionMpLevelTransitionConnectionController(
    OblivionMpEventBus eventBus,
    ClientState clientState,
    HotSwappableRelayClient relay,
    ILogger logger) : IHostedService, IDisposable
{
    public void OnScopeStart()
    {
        eventBus.BeginPlayGameplayLevel += OnBeginPlay;
        eventBus.EndPlayGameplayLevel += OnEndPlay;
        clientState.OnConnected += OnConnected;
    }

    public void Dispose()
    {
        eventBus.BeginPlayGameplayLevel -= OnBeginPlay;
        eventBus.EndPlayGameplayLevel -= OnEndPlay;
        clientState.OnConnected -= OnConnected;
    }

    private void OnConnected(PlayerId player)
    {
        if (eventBus.GameplayArea is { } area)
            RequestArea(area);
    }

    private void OnBeginPlay(AreaId area)
    {
        if (clientState.IsConnected)
            RequestArea(area);
    }

    private void OnEndPlay()
    {
        if (clientState.IsConnected)
            RequestArea(null);
    }

    private void RequestArea(AreaId? area)
    {
        logger.LogInformation(area == null ? "The level ended: leaving the area" : "The level plays area {Area}: asking the relay for it", area);
        relay.RequestArea(area);
    }
}
