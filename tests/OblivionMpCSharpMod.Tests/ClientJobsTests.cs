/*
 * Each test copies the client mod layout into a temporary folder and writes a Config.json whose
 * port came from a UDP socket bound to port 0 and then closed. It swaps Console.Out for a
 * synchronized StringWriter and starts a GameSession over the copied DLL. Tests type lines through
 * Commands and search the printed text; the start output is kept separately, because Game clears
 * the buffer. Dispose stops the session, restores the console and deletes the folder. The console
 * collection keeps these tests from running in parallel with the other classes in that collection.
 */
using System.Net;
using System.Net.Sockets;
using Game;

namespace OblivionMpCSharpMod.Tests;

// The client mod's jobs besides sync, on the game stand-in's typed lines: managed snippets, the game's language, the
// browser host and page messages. The mod is laid out as the game finds it (with the example snippet assembly and the
// example UI mod, whose page the host shows), its config pointing at a port nothing listens on.
[Collection("console")]
public sealed class ClientJobsTests : IDisposable
{
    private readonly StringWriter _out = new();
    private readonly TextWriter _writer;
    private readonly TextWriter _console = Console.Out;
    private readonly string _folder = Directory.CreateTempSubdirectory("client-mod").FullName;
    private readonly GameSession _session;
    private readonly Commands _game;
    private readonly string _startLog;

    public ClientJobsTests()
    {
        var layout = Path.Combine(AppContext.BaseDirectory, "OblivionMpCSharpMod");
        foreach (var file in Directory.EnumerateFiles(layout, "*", SearchOption.AllDirectories))
        {
            var copy = Path.Combine(_folder, Path.GetRelativePath(layout, file));
            Directory.CreateDirectory(Path.GetDirectoryName(copy)!);
            File.Copy(file, copy);
        }
        // Port 0 makes the OS pick a free port, and disposing the socket releases it, so no socket
        // in this test is bound to the port the mod is given.
        int closed;
        using (var socket = new UdpClient(0))
            closed = ((IPEndPoint)socket.Client.LocalEndPoint!).Port;
        // The $$ raw string treats {{closed}} as the interpolation, so the JSON's single braces
        // stay literal.
        File.WriteAllText(Path.Combine(_folder, "Config.json"),
            $$"""{ "ClientId": "00000000-0000-0000-0000-000000000001", "IpAddress": "127.0.0.1", "Port": {{closed}}, "NoDisconnect": false }""");
        _writer = TextWriter.Synchronized(_out);
        Console.SetOut(_writer);
        _session = new GameSession(new ModExports(Path.Combine(_folder, "OblivionMpCSharpMod.dll")), new GameWorld());
        // The captured output is used as the assertion message, so a failed start shows its log.
        Assert.True(_session.Start(), _out.ToString());
        _startLog = _out.ToString();
        _game = new Commands(_session);
    }

    /// <summary>Runs typed lines; returns what they printed.</summary>
    private string Game(params string[] lines)
    {
        // The synchronized writer's methods lock on the writer itself, so taking the same lock
        // keeps the clear and the read from interleaving with a write in progress.
        lock (_writer)
            _out.GetStringBuilder().Clear();
        foreach (var line in lines)
            _game.Run(line);
        lock (_writer)
            return _out.ToString();
    }

    [Fact]
    public void The_snippets_are_listed_and_a_sync_one_is_called()
    {
        string log = Game("snippet list", "snippet call cs_add int:2 int:3");

        Assert.Contains("[game] snippet cs_count_steps(Int)", log);
        Assert.Contains("[game] snippet cs_add: Int 5", log);
    }

    [Fact]
    public void A_begun_snippet_runs_as_the_game_steps_it_and_its_result_is_polled()
    {
        // With int:2, one step leaves the snippet running, and a second step ends it with Int 2.
        Assert.Contains("[game] the snippet is running", Game("snippet begin cs_count_steps int:2", "snippet step", "snippet poll"));
        Assert.Contains("[game] the snippet ended: Int 2", Game("snippet step", "snippet poll"));
    }

    [Fact]
    public void A_cancelled_snippet_ends_cancelled()
    {
        // The count of 100 keeps the snippet running until the cancel; the step after the cancel
        // and the poll report that it was cancelled.
        string log = Game("snippet begin cs_count_steps int:100", "snippet step", "snippet cancel", "snippet step", "snippet poll");

        Assert.Contains("[game] the snippet ended: failed: snippet 'cs_count_steps' was cancelled", log);
    }

    [Fact]
    public void A_snippet_call_fails_on_an_unknown_name_unfitting_arguments_or_an_async_snippet()
    {
        // In order: an unknown name, one argument where two are needed, a long where an Int is
        // expected, and a direct call of an async snippet.
        string log = Game("snippet call cs_nope", "snippet call cs_add int:2", "snippet call cs_add int:2 long:3", "snippet call cs_count_steps int:1");

        Assert.Contains("snippet cs_nope: failed: no managed snippet 'cs_nope'", log);
        Assert.Contains("snippet cs_add: failed: snippet 'cs_add' takes 2 argument(s), 1 given", log);
        Assert.Contains("snippet cs_add: failed: snippet 'cs_add' argument 1 is Int, Long given", log);
        Assert.Contains("snippet cs_count_steps: failed: snippet 'cs_count_steps' is async: begin it, then step and poll it", log);
    }

    [Fact]
    public void The_games_language_sets_the_culture_and_no_language_clears_it()
    {
        string log = Game("culture de-DE", "culture");

        Assert.Contains("Culture set to de-DE", log);
        Assert.Contains("Culture cleared (using default).", log);
    }

    [Fact]
    public void An_invalid_culture_name_is_refused() =>
        Assert.Contains("Failed to set culture", Game("culture not/a-culture"));

    [Fact]
    public void The_browser_host_loads_CEF_from_the_games_module_and_reports_its_state()
    {
        // The host's browser 2 is CEF browser 1, because the two sides number browsers separately.
        Assert.Contains("[Cef] bravilor://schemecheck/ serves the CEF module's test pages.", _startLog);
        Assert.Contains("[game] browser 2 (CEF browser 1) is drawn", _startLog);
        Assert.Contains("[CefManaged] adopted=False scheme=True viewports=1 browsers=1", Game("cef"));
    }

    [Fact]
    public void A_page_message_reaches_its_handler_on_the_game_thread_and_the_answer_goes_back_to_the_page()
    {
        string log = Game("page example.echo hello");

        Assert.Contains("EchoHandler: browser#2 says 'hello'", log);
        Assert.Contains("[game] the page of browser 2 got 'example.echoed' (request 1, Text): hello", log);
    }

    [Fact]
    public void A_malformed_page_message_is_refused_and_one_without_a_handler_is_dropped()
    {
        // The browser process refuses a 65-character message name, and a name with no handler is
        // dropped; neither one sends an answer back to the page.
        string log = Game($"page {new string('x', 65)} hi", "page example.nope hi");

        Assert.Contains("[game] the browser process refused the message", log);
        Assert.Contains("browser#2 sent 'example.nope', which has no handler.", log);
        Assert.DoesNotContain("got '", log);
    }

    public void Dispose()
    {
        // The session is stopped first, while its output is still captured and the copied files
        // still exist.
        _session.Stop();
        Console.SetOut(_console);
        Directory.Delete(_folder, true);
    }
}
