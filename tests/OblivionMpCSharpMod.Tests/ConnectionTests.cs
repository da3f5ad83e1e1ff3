using System.Diagnostics;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Game;

namespace OblivionMpCSharpMod.Tests;

// The client mod and the relay as the README starts them: the relay-server stand-in as its own program, listening on a
// free port, and the client mod in this process through the game stand-in, its Config.json pointing at that port. The
// game's typed lines go through the game stand-in's commands, the server's through its stdin.
[Collection("console")]
public sealed class ConnectionTests : IDisposable
{
    private readonly Process _server;
    private readonly StringBuilder _serverOut = new();
    private readonly StringWriter _clientOut = new();
    private readonly TextWriter _clientWriter;
    private readonly TextWriter _console = Console.Out;
    private readonly List<string> _modFolders = new();
    private readonly int _port;
    private GameSession? _session;
    private Commands? _game;

    public ConnectionTests()
    {
        var path = typeof(ConnectionTests).Assembly.GetCustomAttributes<AssemblyMetadataAttribute>().First(a => a.Key == "RelayServer").Value!;
        _server = Process.Start(new ProcessStartInfo("dotnet", [path, "--port", "0"])
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, WorkingDirectory = Path.GetDirectoryName(path),
        })!;
        _server.OutputDataReceived += (_, e) => { lock (_serverOut) _serverOut.AppendLine(e.Data); };
        _server.BeginOutputReadLine();
        _clientWriter = TextWriter.Synchronized(_clientOut);
        Console.SetOut(_clientWriter);
        Until(() => Regex.IsMatch(ServerLog, "clients connect on port \\d+"), "the server listens");
        _port = int.Parse(Regex.Match(ServerLog, "clients connect on port (\\d+)").Groups[1].Value);
        foreach (var line in new[] { "world", "area 1", "cell 1 2147483648" })
            Server(line);
    }

    private string ServerLog
    {
        get { lock (_serverOut) return _serverOut.ToString(); }
    }

    private string ClientLog
    {
        get { lock (_clientWriter) return _clientOut.ToString(); }
    }

    private void Server(string line) => _server.StandardInput.WriteLine(line);

    private void Game(string line) => _game!.Run(line);

    /// <summary>The client mod starts as the game starts it, with its config pointing at the port.</summary>
    private void StartClient(int port, bool noDisconnect = false)
    {
        var folder = Directory.CreateTempSubdirectory("client-mod").FullName;
        _modFolders.Add(folder);
        foreach (var file in Directory.EnumerateFiles(Path.Combine(AppContext.BaseDirectory, "OblivionMpCSharpMod")))
            File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
        File.WriteAllText(Path.Combine(folder, "Config.json"),
            $$"""{ "ClientId": "00000000-0000-0000-0000-000000000001", "IpAddress": "127.0.0.1", "Port": {{port}}, "NoDisconnect": {{(noDisconnect ? "true" : "false")}} }""");
        _session = new GameSession(new ModExports(Path.Combine(folder, "OblivionMpCSharpMod.dll")), new GameWorld());
        Assert.True(_session.Start(), ClientLog);
        _game = new Commands(_session);
    }

    /// <summary>The client joins, plays area 1 and stands in the seeded exterior cell 0,0.</summary>
    private void JoinSeededCell(bool noDisconnect = false)
    {
        StartClient(_port, noDisconnect);
        Until(() => ClientLog.Contains("connected to the relay as player 1"), "the client is player 1");
        Game("level 1");
        Game("move 0 0");
        Until(() => ClientLog.Contains("asked to discover cell 1/2147483648"), "the seeded cell is active");
    }

    /// <summary>Runs the game's frames until the condition holds.</summary>
    private void Until(Func<bool> done, string what)
    {
        var clock = Stopwatch.StartNew();
        while (!done())
        {
            if (clock.Elapsed > TimeSpan.FromSeconds(20))
                throw new TimeoutException($"{what}\n--- server ---\n{ServerLog}\n--- client ---\n{ClientLog}");
            _session?.Frame(1 / 30f);
            Thread.Sleep(10);
        }
    }

    private static int Count(string log, string text) => Regex.Matches(log, Regex.Escape(text)).Count;

    [Fact]
    public void A_client_joins_as_a_player_and_its_cell_discovery_reaches_the_servers_handler()
    {
        JoinSeededCell();
        Until(() => ServerLog.Contains("player 1 is the master of cell 1/2147483648 (entity 6)"), "the player is the cell's master");

        Game("discovered");

        Until(() => ServerLog.Contains("MarkCellDiscovered (OblivionMP.SDK.Common) from player 1 handled"), "the server handles the rpc");
        Server("show 6");
        Until(() => ServerLog.Contains("CellDiscoveryComponent: IsDiscovered=True"), "the cell is marked discovered");
    }

    [Fact]
    public void Server_entities_in_the_players_scope_appear_on_the_client_and_leave_with_its_cell()
    {
        JoinSeededCell();
        Until(() => ClientLog.Contains("Entity 7 entered this client's scope"), "the seeded door appears");
        Assert.Contains("actor ref 00000014 is entity 17's", ClientLog);
        Assert.Matches("Entity 7 entered .*DoorwayComponent, DoorwaySeedOriginComponent, LockComponent", ClientLog);

        Game("move interior");

        Until(() => ClientLog.Contains("Entity 7 left this client's scope"), "the door leaves with the cell");
        Assert.DoesNotContain("Entity 17 left", ClientLog);
    }

    [Fact]
    public void A_load_round_trip_reconnects_the_client_into_its_area()
    {
        JoinSeededCell();

        Game("load");

        Assert.Contains("handoff: connected=True, area=1; unloading", ClientLog);
        Assert.Contains("loaded: the session is restored", ClientLog);
        Assert.Contains("player 1's peer went: RemoteConnectionClose", ServerLog);
        Until(() => Count(ClientLog, "the relay put the player in area 1") == 2 && Count(ClientLog, "actor ref 00000014 is entity 17's") == 2,
            "back in area 1 with its character");
    }

    [Fact]
    public void With_NoDisconnect_a_load_only_leaves_the_area_and_comes_back()
    {
        JoinSeededCell(noDisconnect: true);

        Game("load");

        Until(() => ServerLog.Contains("player 1 left area 1") && Count(ServerLog, "player 1 is in area 1") >= 2, "left and back");
        Assert.DoesNotContain("peer went", ServerLog);
        Assert.DoesNotContain("Disconnected from the relay", ClientLog);
    }

    [Fact]
    public void A_refused_connection_leaves_the_client_in_the_lobby_and_a_lost_one_is_reported()
    {
        int closed;
        using (var socket = new UdpClient(0))
            closed = ((System.Net.IPEndPoint)socket.Client.LocalEndPoint!).Port;
        StartClient(closed);
        Until(() => ClientLog.Contains("Disconnected from the relay: ConnectionFailed"), "the connection is refused");
        Assert.Contains("lobby status: Not connected to the server", ClientLog);
        Assert.DoesNotContain("Disconnected from the server", ClientLog);
        _session!.Stop();

        _clientOut.GetStringBuilder().Clear();
        JoinSeededCell();
        Server("disconnect 1");

        Until(() => ClientLog.Contains("info message: Disconnected from the server"), "the lost connection is reported");
        Assert.Contains("Entity 17 left this client's scope", ClientLog);
    }

    [Fact]
    public void A_death_in_the_area_prompts_for_the_rebirth_key_which_a_menu_holding_the_input_refuses()
    {
        JoinSeededCell();
        Until(() => ClientLog.Contains("the relay put the player in area 1"), "the player is in area 1");

        Game("died");
        Assert.Contains("info message: You died. Press R to be reborn.", ClientLog);
        Game("menu open");
        Game("press R");
        Game("menu closed");
        Assert.Contains("key None+R (Keyboard) pressed: the game handles it", ClientLog);
        Assert.DoesNotContain("CharacterRebirthEvent", ClientLog);

        Game("press R");

        Assert.Contains("info message hidden\n[game] key None+R (Keyboard) pressed: the mod took it", ClientLog);
        Assert.Contains("the mod asks the game for CharacterRebirthEvent: Actor=65536", ClientLog);
    }

    public void Dispose()
    {
        _session?.Stop();
        Console.SetOut(_console);
        _server.Kill(true);
        _server.Dispose();
        foreach (var folder in _modFolders)
            Directory.Delete(folder, true);
    }
}
