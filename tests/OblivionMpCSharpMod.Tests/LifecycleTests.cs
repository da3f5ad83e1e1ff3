/*
 * Runs the client mod in-process through its exports and checks what it returns and prints. One
 * test takes a session through start, three frames and stop and checks the exact order of the
 * teardown lines. One passes wrongly sized structs and a bad tracker to exports, and one loads the
 * mod from a folder without Config.json. The "console" collection stops these tests from running
 * in parallel with other tests in that collection, since Run swaps the process-wide Console.Out.
 */
using Game;

namespace OblivionMpCSharpMod.Tests;

// Starts the client mod as the game does: AlcBootstrap loads it into a load context of its own (so each test gets a
// fresh copy of the mod), and the game stand-in calls its exports with its native tables.
[Collection("console")]
public class LifecycleTests
{
    /// <summary>
    /// The laid-out mod folder beside the test binaries, holding the dll and its Config.json.
    /// </summary>
    private static readonly string ModFolder = Path.Combine(AppContext.BaseDirectory, "OblivionMpCSharpMod");

    /// <summary>
    /// Sends console output to a StringWriter while run executes and returns the captured text. The
    /// finally block restores the previous writer even if run throws.
    /// </summary>
    private static string Run(Func<StringWriter, bool> run, out bool result)
    {
        var output = new StringWriter();
        var previous = Console.Out;
        Console.SetOut(output);
        try
        {
            result = run(output);
        }
        finally
        {
            Console.SetOut(previous);
        }
        return output.ToString();
    }

    [Fact]
    public void The_mod_starts_runs_frames_and_shuts_down_stage_by_stage()
    {
        var session = new GameSession(new ModExports(Path.Combine(ModFolder, "OblivionMpCSharpMod.dll")), new GameWorld());
        // The && chain stops at the first stage that fails, so ok is false and the log up to that
        // point becomes the assertion message.
        string log = Run(_ => session.Start() && session.Frame(1 / 30f) && session.Frame(1 / 30f) && session.Frame(1 / 30f) && session.Stop(), out bool ok);

        Assert.True(ok, log);
        Assert.Contains("archetype MainCharacter is #", log);
        // Slicing from "[Teardown]" drops any prefix before the tag, and TrimEnd strips the '\r'
        // left when splitting CRLF output on '\n'. The five lines must appear in exactly this
        // order.
        Assert.Equal(
        [
            "[Teardown] DeInit: stopping connection...", "[Teardown] DeInit: connection stopped.",
            "[Teardown] DeInit: stopping ECS loop...", "[Teardown] DeInit: disposing container...", "[Teardown] DeInit: complete.",
        ], log.Split('\n').Where(l => l.Contains("[Teardown] DeInit")).Select(l => l[(l.IndexOf("[Teardown]", StringComparison.Ordinal))..].TrimEnd()));
    }

    [Fact]
    public void An_export_given_a_struct_of_another_size_or_a_tracker_it_does_not_share_refuses_it()
    {
        var exports = new ModExports(Path.Combine(ModFolder, "OblivionMpCSharpMod.dll"));
        // four is a 4-byte int. tracker is pointer-sized but holds 1, which no earlier call in
        // this test set up.
        int four = 0;
        nint tracker = 1;
        Assert.Equal(1, exports.Call("InitNativeTracker", ref four));
        Assert.Equal(1, exports.Call("InitNativeTracker", ref tracker));
        Assert.Equal(1, exports.Call("BindNative", ref four));
        // Passes an explicit sizeBytes of 8 along with the 4-byte int.
        Assert.Equal(1, exports.Call("Update", ref four, sizeBytes: 8));
        Assert.Equal(1, exports.Call("DisposeNativeTracker", ref four));
    }

    [Fact]
    public void Without_its_config_the_mod_does_not_initialize()
    {
        var folder = Directory.CreateTempSubdirectory("client-mod").FullName;
        try
        {
            // Copies only the top-level files, which is enough to load the dll without its config.
            foreach (var file in Directory.EnumerateFiles(ModFolder).Where(f => Path.GetFileName(f) != "Config.json"))
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            var exports = new ModExports(Path.Combine(folder, "OblivionMpCSharpMod.dll"));

            string log = Run(_ => GameSession.Ok("Init", exports.Call("Init")), out bool ok);

            Assert.False(ok);
            Assert.Contains("Exception during DI initialization", log);
            Assert.Contains("Config.json", log);
        }
        finally
        {
            // Deletes the temporary copy recursively, even when an assertion fails.
            Directory.Delete(folder, true);
        }
    }
}
