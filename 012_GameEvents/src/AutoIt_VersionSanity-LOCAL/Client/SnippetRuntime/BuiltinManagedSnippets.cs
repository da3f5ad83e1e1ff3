using OblivionMpCSharpMod.Logging;

namespace OblivionMpCSharpMod.SnippetRuntime;

internal static class BuiltinManagedSnippets
{
    [Snippet("cs_add")]
    public static int Add(int a, int b, CancellationToken ct) => a + b;

    [Snippet("cs_echo")]
    public static string Echo(string s, CancellationToken ct) => s;

    // Registers an undo on the shared teardown session.
    [Snippet("cs_teardown_demo")]
    public static string TeardownDemo(string label, CancellationToken ct)
    {
        SnippetTeardownSession.Current.Add($"demo:{label}",
            () => Logging.Logging.LogInformation("[SnippetTeardown] undo ran for '{Label}'", label));
        return $"registered undo for {label}";
    }

    // Reports which build is loaded: path-derived generation, file path,
    // MVID and load context of the current module.
    [Snippet("cs_live_module")]
    public static string LiveModuleIdentity(CancellationToken ct) => LiveModule.CurrentIdentity();
}
