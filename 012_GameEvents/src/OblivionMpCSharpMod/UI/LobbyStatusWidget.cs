namespace OblivionMpCSharpMod.UI;

/// <summary>The HUD widget that shows the lobby status: the connection to the server, and waiting to enter an area.</summary>
internal sealed class LobbyStatusWidget : NativeTextWidget;
