using System.Globalization;

namespace OblivionMpCSharpMod.Resources;

/// <summary>
/// The texts the mod shows through the game's HUD, formatted for <see cref="Culture"/> (the game's language, set by
/// <see cref="CultureInterop"/>; the current UI culture while the game set none).
/// </summary>
internal static class BuiltinTexts
{
    public static CultureInfo? Culture { get; set; }

    /// <summary>The mod's name and version.</summary>
    public static string ModVersion(string version) => Format("OblivionMP {0}", version);

    /// <summary>The lobby status while the relay connection is down.</summary>
    public static string LobbyNotConnected => "Not connected to the server";

    /// <summary>The lobby status while connected and in no area yet.</summary>
    public static string LobbyWaitingForArea(int playerId) => Format("In the lobby as player {0}, waiting to enter the world", playerId);

    /// <summary>The banner shown while the connection to the server is lost.</summary>
    public static string DisconnectedBanner => "Disconnected from the server";

    /// <summary>The prompt shown when the local player's character died.</summary>
    public static string RebirthPrompt(string key) => Format("You died. Press {0} to be reborn.", key);

    private static string Format(string format, params object[] args) =>
        string.Format(Culture ?? CultureInfo.CurrentUICulture, format, args);
}
