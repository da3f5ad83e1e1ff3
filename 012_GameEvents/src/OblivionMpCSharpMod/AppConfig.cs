namespace OblivionMpCSharpMod;

/// <summary>The client's settings, read from Config.json beside the mod.</summary>
internal sealed class AppConfig
{
    /// <summary>The player's identity when no launcher gives one.</summary>
    public Guid ClientId { get; set; }

    /// <summary>The relay server's address.</summary>
    public string IpAddress { get; set; } = "127.0.0.1";

    public int Port { get; set; }

    /// <summary>Keeps the relay connection across loads instead of reconnecting.</summary>
    public bool NoDisconnect { get; set; }
}
