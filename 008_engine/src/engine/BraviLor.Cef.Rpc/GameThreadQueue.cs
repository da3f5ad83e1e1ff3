using System.Collections.Concurrent;
using System.Diagnostics.CodeAnalysis;

namespace BraviLor.Cef.Rpc;

/// <summary>
/// <para>Work handed from CEF's threads to the game thread, where <see cref="CefMessagePump"/> runs it.</para>
/// </summary>
public sealed class GameThreadQueue
{
    private readonly ConcurrentQueue<Action> _actions = new();

    public int Count => _actions.Count;

    public void Enqueue(Action action)
    {
        ArgumentNullException.ThrowIfNull(action);
        _actions.Enqueue(action);
    }

    public bool TryTake([NotNullWhen(true)] out Action? action) => _actions.TryDequeue(out action);
}
