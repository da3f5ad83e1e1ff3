// Stand-in for the game's main loop with the client mod: starts the mod through AlcBootstrap in the game's order
// (InitNativeTracker, Init, BindNative, GetManagedBinding, InitUnreal), calls Update every frame on a fixed step, runs
// the typed lines read from stdin between frames (see `help`), and on quit shuts the mod down (DeInit,
// DisposeNativeTracker).
using System.Collections.Concurrent;
using System.Diagnostics;
using Game;

string modPath = Path.Combine(AppContext.BaseDirectory, "OblivionMpCSharpMod", "OblivionMpCSharpMod.dll");
var frameMs = 1000.0 / 30;
for (var i = 0; i + 1 < args.Length; i += 2)
{
    if (args[i] == "--mod") modPath = args[i + 1];
    else if (args[i] == "--fps") frameMs = 1000.0 / double.Parse(args[i + 1]);
}

var session = new GameSession(new ModExports(modPath), new GameWorld());
if (!session.Start())
{
    Console.WriteLine("The client mod did not start.");
    return 1;
}
Console.WriteLine($"Game stand-in up: the client mod runs, a frame every {frameMs:0.#} ms. Type 'help'.");

var lines = new BlockingCollection<string>();
var reader = new Thread(() =>
{
    while (Console.ReadLine() is { } line) lines.Add(line);
    lines.CompleteAdding();
}) { IsBackground = true };
reader.Start();

var commands = new Commands(session);
var clock = Stopwatch.StartNew();
var nextFrame = frameMs;
while (true)
{
    var wait = nextFrame - clock.Elapsed.TotalMilliseconds;
    if (wait <= 0)
    {
        session.Frame((float)(frameMs / 1000));
        nextFrame += frameMs;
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

var stopped = session.Stop();
Console.WriteLine("Game stand-in stopped.");
return stopped ? 0 : 1;
