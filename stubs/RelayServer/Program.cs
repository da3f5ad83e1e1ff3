// Stand-in for the native relay server's main loop: brings the plugin host up on one thread (InitializeAotManaged, then
// InitializeManaged), listens for clients on a port, ticks it on a fixed step and, between ticks, takes what the clients
// sent and runs the typed lines read from stdin (see `help`).
using System.Collections.Concurrent;
using System.Diagnostics;
using BraviLor.Relay.Server.PluginHost;
using BraviLor.Relay.Server.Sdk.Interop;
using RelayServer;

string? modDir = null;
var stepMs = 50;
var port = 7777;
for (var i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--mods") modDir = args[i + 1];
    else if (args[i] == "--step-ms") stepMs = int.Parse(args[i + 1]);
    else if (args[i] == "--port") port = int.Parse(args[i + 1]);
}

using var server = new NativeServer();
ModHost.InitializeAotManaged(server.AotParams(modDir));
server.Started(ModHost.InitializeManaged(server.HostParams()));
var commands = new Commands(server, stepMs);
using var listener = new RelayListener(server, commands);
var listening = listener.Start(port);
Console.WriteLine($"Relay server stand-in up: {(listening ? $"clients connect on port {listener.Port}" : $"not listening (port {port} is taken)")}, ticking every {stepMs} ms ({(server.Ticks ? "mod systems" : "no mod systems")}). Type 'help'.");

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
    listener.Poll();
    var wait = nextTick - clock.Elapsed.TotalMilliseconds;
    if (wait <= 0)
    {
        commands.Tick(1);
        nextTick += stepMs;
        continue;
    }

    if (lines.TryTake(out var line, TimeSpan.FromMilliseconds(Math.Min(wait, 5))))
    {
        if (!commands.Run(line)) break;
    }
    else if (lines.IsCompleted)
    {
        break;
    }
}
Console.WriteLine("Relay server stand-in stopped.");
