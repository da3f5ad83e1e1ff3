namespace OblivionMpCSharpMod.SnippetRuntime;

/// <summary>
/// The undos snippets registered for what they changed in the running game. When the mod unloads (DeInit) they run,
/// newest first, and a new session begins.
/// </summary>
internal sealed class SnippetTeardownSession
{
    private readonly List<(string Name, Action Undo)> _undos = [];

    public static SnippetTeardownSession Current { get; private set; } = new();

    /// <summary>Registers an undo under a name (for the log).</summary>
    public void Add(string name, Action undo)
    {
        ArgumentNullException.ThrowIfNull(undo);
        lock (_undos)
            _undos.Add((name, undo));
    }

    /// <summary>Runs the current session's undos, newest first; one that throws is logged and the rest still run.</summary>
    public static void DrainForUnload()
    {
        SnippetTeardownSession session = Current;
        Current = new SnippetTeardownSession();

        (string Name, Action Undo)[] undos;
        lock (session._undos)
            undos = [.. session._undos];

        Logging.Logging.LogInformation("[SnippetTeardown] running {Count} undo(s)", undos.Length);
        for (int i = undos.Length - 1; i >= 0; i--)
        {
            try
            {
                undos[i].Undo();
            }
            catch (Exception exception)
            {
                Logging.Logging.LogException(exception, "[SnippetTeardown] undo '{Name}' threw", undos[i].Name);
            }
        }
    }
}
