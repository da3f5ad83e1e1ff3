namespace OblivionMp.ChatMod.Common;

/// <summary>
/// Shared chat message limits.
/// </summary>
public static class ChatLimits
{
    /// <summary>Maximum message text length, in characters.</summary>
    public const int MaxMessageLength = 240;
}
