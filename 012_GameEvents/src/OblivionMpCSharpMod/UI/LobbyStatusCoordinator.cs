using BraviLor.Api.DI;
using BraviLor.Api.Idents;
using BraviLor.Relay.Client.State;
using OblivionMpCSharpMod.Resources;

namespace OblivionMpCSharpMod.UI;

/// <summary>
/// Shows the lobby status while the player is not in an area: not connected, or connected and waiting to enter one.
/// In an area the status is hidden.
/// </summary>
internal sealed class LobbyStatusCoordinator(ClientState clientState, LobbyStatusWidget widget) : IHostedService, IDisposable
{
    public void OnScopeStart()
    {
        clientState.OnConnected += OnConnected;
        clientState.OnDisconnected += Update;
        clientState.OnJoinedArea += OnAreaChanged;
        clientState.OnLeftArea += OnAreaChanged;
        Update();
    }

    public void Dispose()
    {
        clientState.OnConnected -= OnConnected;
        clientState.OnDisconnected -= Update;
        clientState.OnJoinedArea -= OnAreaChanged;
        clientState.OnLeftArea -= OnAreaChanged;
    }

    private void OnConnected(PlayerId player) => Update();

    private void OnAreaChanged(AreaId area) => Update();

    private void Update()
    {
        if (clientState.LocalPlayerId is not { } player)
            widget.Show(BuiltinTexts.LobbyNotConnected);
        else if (clientState.CurrentAreaId == null)
            widget.Show(BuiltinTexts.LobbyWaitingForArea(player.Value));
        else
            widget.Hide();
    }
}
