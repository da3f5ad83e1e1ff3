namespace OblivionMpCSharpMod.SnippetRuntime;

/// <summary>A snippet argument or return value: its snippet type, and the value as the CLR type of that type holds it.</summary>
internal sealed class SnippetArgValue
{
    public SnippetArgValue(SnippetType type, object? value)
    {
        Type = type;
        Value = value;
    }

    public SnippetType Type { get; }

    public object? Value { get; }
}
