// Stand-in for what happens in the game while the client mod runs: the typed lines of the game stand-in.
namespace Game;

internal sealed class Commands(GameSession session)
{
    private const string Help = """
        help                 this list
        quit                 shut the client mod down (DeInit, DisposeNativeTracker) and stop
        frame [n]            run n frames now (default 1), each an Update of the mod
        components           the number of native component types the mod shares with the game
        cef                  the browser host's state, as the mod reports it
        """;

    /// <summary>Runs one typed line; false on quit.</summary>
    public bool Run(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        if (words.Length == 0)
            return true;
        try
        {
            switch (words[0].ToLowerInvariant())
            {
                case "quit" or "exit": return false;
                case "help": Console.WriteLine(Help); break;
                case "frame":
                    for (var i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0; i--)
                        session.Frame(1 / 30f);
                    Console.WriteLine($"frame {session.Frames}");
                    break;
                case "components":
                    int count = 0;
                    if (GameSession.Ok("GetNativeComponentCount", session.Exports.Call("GetNativeComponentCount", ref count)))
                        Console.WriteLine($"{count} native component type(s)");
                    break;
                case "cef": GameSession.Ok("CefState", session.Exports.Call("CefState")); break;
                default: Console.WriteLine($"unknown command '{words[0]}', type 'help'"); break;
            }
        }
        catch (Exception ex) when (ex is FormatException or IndexOutOfRangeException or OverflowException or ArgumentException)
        {
            Console.WriteLine($"bad line: {ex.Message} (type 'help')");
        }
        return true;
    }
}
