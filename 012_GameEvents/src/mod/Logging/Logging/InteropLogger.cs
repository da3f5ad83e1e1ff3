using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod.Logging;

/// <summary>
/// Writes the mod's log lines where the game shows its console: one line per entry, with the time, the level and the
/// category, and the exception under it.
/// </summary>
internal class InteropLogger(string categoryName) : ILogger
{
    private static readonly object Gate = new();

    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

    public bool IsEnabled(LogLevel logLevel) => logLevel >= Logging.MinimumLevel && logLevel != LogLevel.None;

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter)
    {
        if (!IsEnabled(logLevel))
            return;

        string line = $"[{DateTime.Now:HH:mm:ss.fff} {Short(logLevel)}] {categoryName}: {formatter(state, exception)}";
        lock (Gate)
        {
            Console.Out.WriteLine(line);
            if (exception != null)
                Console.Out.WriteLine(exception);
        }
    }

    private static string Short(LogLevel level) => level switch
    {
        LogLevel.Trace => "TRC",
        LogLevel.Debug => "DBG",
        LogLevel.Information => "INF",
        LogLevel.Warning => "WRN",
        LogLevel.Error => "ERR",
        _ => "CRT",
    };
}
