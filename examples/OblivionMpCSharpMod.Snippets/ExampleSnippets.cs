using OblivionMpCSharpMod.SnippetRuntime;

namespace OblivionMpCSharpMod.Snippets;

/// <summary>Example snippets: an async one, which runs one step each time the game steps it.</summary>
internal static class ExampleSnippets
{
    /// <summary>Counts the game's steps up to a number and returns it; cancelled, it ends at the next step.</summary>
    [Snippet("cs_count_steps")]
    public static async Task<int> CountSteps(int steps, CancellationToken ct)
    {
        for (int step = 0; step < steps; step++)
        {
            await Task.Yield();
            ct.ThrowIfCancellationRequested();
        }
        return steps;
    }
}
