using System.Diagnostics;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;

namespace OblivionMpCSharpMod.Tests;

// The programs as the README starts them, each its own process: the relay-server stand-in, listening on a free port,
// with the world, area 1 and its seeded exterior cell made; and one or two game stand-ins with the client mod, each
// from a copy of the laid-out mod whose Config.json points at that port. Typed lines go to their stdin; what they
// print is read back.
public abstract class RelayRun : IDisposable
{
    private readonly (Process Process, StringBuilder Output) _server;
    private readonly List<(Process Process, StringBuilder Output)> _games = new();
    private readonly List<string> _modFolders = new();

    protected RelayRun()
    {
        // With port 0 the server takes a free port, which is read back from its log.
        _server = Start("RelayServer", ["--port", "0"]);
        Until(() => Regex.IsMatch(ServerLog, "clients connect on port \\d+"), "the server listens");
        Port = int.Parse(Regex.Match(ServerLog, "clients connect on port (\\d+)").Groups[1].Value);
        // The world, area 1 and the seeded cell exist before any client joins.
        foreach (var line in new[] { "world", "area 1", "cell 1 2147483648" })
            Server(line);
    }

    protected int Port { get; }

    protected string ServerLog => Read(_server.Output);

    /// <summary>What player 1's game printed.</summary>
    protected string ClientLog => Read(_games[0].Output);

    /// <summary>What player 2's game printed.</summary>
    protected string OtherLog => Read(_games[1].Output);

    /// <summary>
    /// Writes are not awaited. Tests check their effects with Until.
    /// </summary>
    protected void Server(string line) => _server.Process.StandardInput.WriteLine(line);

    protected void Game(string line) => _games[0].Process.StandardInput.WriteLine(line);

    protected void Other(string line) => _games[1].Process.StandardInput.WriteLine(line);

    /// <summary>A game starts with the client mod, its config pointing at the port.</summary>
    protected void StartClient(int port, bool noDisconnect = false) => _games.Add(Start("Game", ["--mod", ModCopy(port, noDisconnect)]));

    /// <summary>Player 1's game joins, plays area 1 and stands in the seeded exterior cell 0,0.</summary>
    protected void JoinSeededCell(bool noDisconnect = false)
    {
        StartClient(Port, noDisconnect);
        Until(() => ClientLog.Contains("connected to the relay as player 1"), "the client is player 1");
        Game("level 1");
        Game("move 0 0");
        Until(() => ClientLog.Contains("asked to discover cell 1/2147483648"), "the seeded cell is active");
    }

    /// <summary>Player 2's game does the same after player 1's; each game then has the other's character.</summary>
    protected void JoinOtherClient()
    {
        StartClient(Port);
        Until(() => OtherLog.Contains("connected to the relay as player 2"), "the other client is player 2");
        Other("level 1");
        Other("move 0 0");
        // Both logs are waited on, since each game spawns the other's character on its own.
        Until(() => OtherLog.Contains("(level 0) for entity") && ClientLog.Contains("(level 0) for entity"), "each game has the other's character");
    }

    protected void Until(Func<bool> done, string what)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            // After 30 seconds the wait fails, and the message carries every program's output so
            // far.
            if (clock.Elapsed > TimeSpan.FromSeconds(30))
                throw new TimeoutException($"{what}\n--- server ---\n{ServerLog}{string.Concat(_games.Select(g => $"\n--- game ---\n{Read(g.Output)}"))}");
            Thread.Sleep(20);
        }
    }

    /// <summary>
    /// Regex.Escape makes the text match literally, so dots and parentheses count as themselves.
    /// </summary>
    protected static int Count(string log, string text) => Regex.Matches(log, Regex.Escape(text)).Count;

    public void Dispose()
    {
        // Kill(true) ends each process tree, the server first via Prepend. The mod folders are
        // deleted only after the games that load them are gone.
        foreach (var (process, _) in _games.Prepend(_server))
        {
            process.Kill(true);
            process.Dispose();
        }
        foreach (var folder in _modFolders)
            Directory.Delete(folder, true);
    }

    private static string Read(StringBuilder output)
    {
        // Takes the same lock the output handlers append under, so a read never sees a
        // half-written line.
        lock (output) return output.ToString();
    }

    private static (Process, StringBuilder) Start(string program, string[] args)
    {
        // The program's path comes from assembly metadata keyed by its name. First throws if the
        // key is missing.
        var path = typeof(RelayRun).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == program).Value!;
        var output = new StringBuilder();
        var process = Process.Start(new ProcessStartInfo("dotnet", [path, .. args])
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true, WorkingDirectory = Path.GetDirectoryName(path),
        })!;
        // At end of stream e.Data is null, and AppendLine then adds an empty line.
        process.OutputDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
        process.ErrorDataReceived += (_, e) => { lock (output) output.AppendLine(e.Data); };
        process.BeginOutputReadLine();
        process.BeginErrorReadLine();
        return (process, output);
    }

    /// <summary>A copy of the laid-out client mod, its config pointing at the port; its dll's path.</summary>
    private string ModCopy(int port, bool noDisconnect)
    {
        var folder = Directory.CreateTempSubdirectory("client-mod").FullName;
        // The folder is recorded before copying, so Dispose deletes it even if the copy fails.
        _modFolders.Add(folder);
        var built = Path.Combine(AppContext.BaseDirectory, "OblivionMpCSharpMod");
        foreach (var file in Directory.EnumerateFiles(built, "*", SearchOption.AllDirectories))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(folder, Path.GetRelativePath(built, file)))!);
            File.Copy(file, Path.Combine(folder, Path.GetRelativePath(built, file)));
        }
        // Every copy has the same ClientId. Only Port and NoDisconnect vary.
        File.WriteAllText(Path.Combine(folder, "Config.json"),
            $$"""{ "ClientId": "00000000-0000-0000-0000-000000000001", "IpAddress": "127.0.0.1", "Port": {{port}}, "NoDisconnect": {{(noDisconnect ? "true" : "false")}} }""");
        return Path.Combine(folder, "OblivionMpCSharpMod.dll");
    }
}
