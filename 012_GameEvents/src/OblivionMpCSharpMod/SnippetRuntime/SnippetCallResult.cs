namespace OblivionMpCSharpMod.SnippetRuntime;

/// <summary>How a snippet call ended: ok with its return value (none for a void snippet), or failed with an error.</summary>
internal sealed class SnippetCallResult
{
    public bool Ok { get; private init; }

    public string? Error { get; private init; }

    public SnippetArgValue? Return { get; private init; }

    public static SnippetCallResult Failure(string error) => new() { Error = error };

    public static SnippetCallResult Success(SnippetArgValue? value) => new() { Ok = true, Return = value };
}
