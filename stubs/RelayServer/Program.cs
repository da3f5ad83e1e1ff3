// Stand-in for the native relay server's main loop: brings the plugin host up on one thread (InitializeAotManaged, then
// InitializeManaged), ticks it on a fixed step and, between ticks, runs the typed lines read from stdin (see `help`).
using System.Collections.Concurrent;
using System.Diagnostics;
using BraviLor.Relay.Server.PluginHost;
using BraviLor.Relay.Server.Sdk.Interop;
using RelayServer;

string? modDir = null;
var stepMs = 50;
for (var i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--mods") modDir = args[i + 1];
    else if (args[i] == "--step-ms") stepMs = int.Parse(args[i + 1]);
}

using var server = new NativeServer();
ModHost.InitializeAotManaged(server.AotParams(modDir));
server.Started(ModHost.InitializeManaged(server.HostParams()));
var commands = new Commands(server, stepMs);
Console.WriteLine($"Relay server stand-in up: ticking every {stepMs} ms ({(server.Ticks ? "mod systems" : "no mod systems")}). Type 'help'.");

var lines = new BlockingCollection<string>();
var reader = new Thread(() =>
{
    while (Console.ReadLine() is { } line) lines.Add(line);
    lines.CompleteAdding();
}) { IsBackground = true };
reader.Start();

var clock = Stopwatch.StartNew();
var nextTick = (double)stepMs;
while (true)
{
    var wait = nextTick - clock.Elapsed.TotalMilliseconds;
    if (wait <= 0)
    {
        commands.Tick(1);
        nextTick += stepMs;
        continue;
    }

    if (lines.TryTake(out var line, TimeSpan.FromMilliseconds(wait)))
    {
        if (!commands.Run(line)) break;
    }
    else if (lines.IsCompleted)
    {
        break;
    }
}
Console.WriteLine("Relay server stand-in stopped.");
