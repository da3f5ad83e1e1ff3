using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client.State;
using OblivionMpCSharpMod.Resources;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// Shows a banner (an info message) when the connection to the server is lost, until the client is connected again.
/// </summary>
internal sealed class DisconnectBannerCoordinator(ClientState clientState, InfoMessageWidget widget) : IHostedService, IDisposable
{
    private bool _shown;

    public void OnScopeStart()
    {
        clientState.OnConnected += OnConnected;
        clientState.OnDisconnected += OnDisconnected;
    }

    public void Dispose()
    {
        clientState.OnConnected -= OnConnected;
        clientState.OnDisconnected -= OnDisconnected;
    }

    private void OnDisconnected()
    {
        _shown = true;
        widget.Show(BuiltinTexts.DisconnectedBanner);
    }

    private void OnConnected(PlayerId player)
    {
        if (!_shown)
            return;
        _shown = false;
        widget.Hide();
    }
}
