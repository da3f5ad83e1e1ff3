using System.Reflection;

namespace OblivionMpCSharpMod.SnippetRuntime;

/// <summary>
/// A managed snippet: a static method marked <see cref="SnippetAttribute"/>, its parameters as snippet types (a
/// trailing <see cref="CancellationToken"/> is not one, it gets the call's token) and how it returns.
/// </summary>
internal sealed class ManagedSnippet
{
    public ManagedSnippet(string name, MethodInfo method, IReadOnlyList<SnippetType> paramTypes, bool takesCancellation, ReturnKind kind, SnippetType? resultType)
    {
        Name = name;
        Method = method;
        ParamTypes = paramTypes;
        TakesCancellation = takesCancellation;
        Kind = kind;
        ResultType = resultType;
    }

    public string Name { get; }

    public MethodInfo Method { get; }

    public IReadOnlyList<SnippetType> ParamTypes { get; }

    public bool TakesCancellation { get; }

    public ReturnKind Kind { get; }

    /// <summary>The type of the value a SyncValue or AsyncValue snippet returns; null for the void kinds.</summary>
    public SnippetType? ResultType { get; }

    /// <returns>Null when the arguments fit the parameters, else what is wrong with them.</returns>
    public string? CheckArguments(IReadOnlyList<SnippetArgValue> args)
    {
        if (args.Count != ParamTypes.Count)
            return $"snippet '{Name}' takes {ParamTypes.Count} argument(s), {args.Count} given";

        for (int i = 0; i < args.Count; i++)
        {
            if (args[i].Type != ParamTypes[i])
                return $"snippet '{Name}' argument {i} is {ParamTypes[i]}, {args[i].Type} given";
        }

        return null;
    }
}
