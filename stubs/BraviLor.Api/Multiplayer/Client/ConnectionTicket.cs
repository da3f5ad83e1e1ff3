// Stand-in for BraviLor.Api.Multiplayer.Client.ConnectionTicket and LaunchParameters: what a client presents to the
// relay when it connects, and what a launcher passes on the command line (--user <guid> --ticket <ticket>).
using Microsoft.Extensions.Logging;

namespace BraviLor.Api.Multiplayer.Client;

public readonly record struct ConnectionTicket(string Value)
{
    public static ConnectionTicket Parse(string value)
    {
        ArgumentException.ThrowIfNullOrWhiteSpace(value);
        return new ConnectionTicket(value.Trim());
    }

    public override string ToString() => Value ?? "";
}

public sealed class LaunchParameters
{
    public LaunchParameters(ILogger logger) : this(Environment.GetCommandLineArgs(), logger) { }

    public LaunchParameters(string[] args, ILogger logger)
    {
        for (var i = 0; i + 1 < args.Length; i++)
        {
            if (args[i] == "--user" && Guid.TryParse(args[i + 1], out var user))
                UserGuid = user;
            else if (args[i] == "--ticket")
                Ticket = ConnectionTicket.Parse(args[i + 1]);
        }
        if (UserGuid != Guid.Empty)
            logger.LogInformation("Launched for user {User}", UserGuid);
    }

    public Guid UserGuid { get; }

    public ConnectionTicket Ticket { get; }
}
