using BraviLor.Api.DI;
using BraviLor.Api.Multiplayer.Protocol.Enums;
using Microsoft.Extensions.Logging;

namespace BraviLor.Relay.Server.PluginHost.Tests;

// The host's statics (manifest offsets, the thread's host) are shared: these tests run one at a time.
[CollectionDefinition("Host", DisableParallelization = true)]
public class HostCollection;

/// <summary>
/// A container with nothing registered. Each test calls Init and registers what it needs.
/// </summary>
internal sealed class Services : DependencyContainerBase;

/// <summary>
/// Keeps every entry with its formatted message. IsEnabled is always true, so no level is filtered
/// out.
/// </summary>
internal sealed class ListLogger : ILogger
{
    public List<(LogLevel Level, string Message)> Entries { get; } = new();

    public IDisposable? BeginScope<TState>(TState state) where TState : notnull => null;

    public bool IsEnabled(LogLevel logLevel) => true;

    public void Log<TState>(LogLevel logLevel, EventId eventId, TState state, Exception? exception, Func<TState, Exception?, string> formatter) =>
        Entries.Add((logLevel, formatter(state, exception)));
}

// The test assembly's own manifests, found beside the fixture mod's: an RPC set whose id sorts first, and a second
// copy of the fixture's event set, in another size.
public static class LocalManifests
{
    /// <summary>
    /// A one-event RPC set. Codes run on from 13, so its only code is 13.
    /// </summary>
    public static class ServerRpcManifest
    {
        public const string Id = "A.Local";

        public static ushort Offset { get; set; }

        public const ushort TotalEventCount = 1;

        public const RelayMessageCode PingCode = (RelayMessageCode)13;
    }

    /// <summary>
    /// Uses the fixture's event set id with two events instead of its own count. The codes are 13
    /// and 14, running on with no gap.
    /// </summary>
    public static class NetworkedEventManifest
    {
        public const string Id = "Fixture.Events";

        public static ushort Offset { get; set; }

        public const ushort TotalEventCount = 2;

        public const RelayMessageCode OpenedEventCode = (RelayMessageCode)13;

        public const RelayMessageCode ClosedEventCode = (RelayMessageCode)14;
    }
}
