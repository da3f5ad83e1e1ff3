using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod.Logging;

/// <summary>
/// The mod's log for code that runs before the container exists or outside it (the entry points, native callbacks).
/// </summary>
internal static class Logging
{
    private static readonly ILogger Logger = new InteropLoggerProvider().CreateLogger("C#");

    /// <summary>The lowest level written; OBLIVIONMP_LOG_LEVEL (a LogLevel name) sets it, Information by default.</summary>
    public static LogLevel MinimumLevel { get; } =
        Enum.TryParse(Environment.GetEnvironmentVariable("OBLIVIONMP_LOG_LEVEL"), true, out LogLevel level) ? level : LogLevel.Information;

    public static void LogDebug(string message, params object?[] args) => Logger.LogDebug(message, args);

    public static void LogInformation(string message, params object?[] args) => Logger.LogInformation(message, args);

    public static void LogError(string message, params object?[] args) => Logger.LogError(message, args);

    public static void LogError(Exception exception, string message, params object?[] args) => Logger.LogError(exception, message, args);

    public static void LogException(Exception exception, string message, params object?[] args) => Logger.LogError(exception, message, args);
}
