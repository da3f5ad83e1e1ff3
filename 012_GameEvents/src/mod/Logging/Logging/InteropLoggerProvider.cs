/*
 * Creates a new InteropLogger for each category; the provider holds nothing to release.
 */
using Microsoft.Extensions.Logging;

namespace OblivionMpCSharpMod.Logging;

internal class InteropLoggerProvider : ILoggerProvider
{
    public ILogger CreateLogger(string categoryName) => new InteropLogger(categoryName);

    public void Dispose() { }
}
