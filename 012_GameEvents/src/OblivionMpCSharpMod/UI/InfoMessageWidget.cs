namespace OblivionMpCSharpMod.UI;

/// <summary>The HUD widget that shows an info message (a banner or a prompt) until it is hidden.</summary>
internal sealed class InfoMessageWidget : NativeTextWidget;
