// Stand-in for BraviLor.Api.Multiplayer.ECS.Managers.PendingActionScheduler<TSignal>: actions queued from any thread
// and run, in order, on the thread that raises TSignal.
using System.Collections.Concurrent;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.ECS.Managers;

public sealed class PendingActionScheduler<TSignal>
{
    private readonly ConcurrentQueue<Action<TSignal>> _pending = new();

    public void Schedule<TState>(Action<TSignal, TState> action, TState state) =>
        _pending.Enqueue(signal => action(signal, state));

    public void Schedule<TState, TArg>(Action<TSignal, TState, TArg> action, TState state, TArg arg) =>
        _pending.Enqueue(signal => action(signal, state, arg));

    public void Schedule<TState, TArg1, TArg2>(Action<TSignal, TState, TArg1, TArg2> action, TState state, TArg1 arg1, TArg2 arg2) =>
        _pending.Enqueue(signal => action(signal, state, arg1, arg2));

    public void Schedule<TState, TArg1, TArg2, TArg3>(Action<TSignal, TState, TArg1, TArg2, TArg3> action, TState state,
        TArg1 arg1, TArg2 arg2, TArg3 arg3) =>
        _pending.Enqueue(signal => action(signal, state, arg1, arg2, arg3));

    public void Schedule<TState, TArg1, TArg2, TArg3, TArg4>(Action<TSignal, TState, TArg1, TArg2, TArg3, TArg4> action,
        TState state, TArg1 arg1, TArg2 arg2, TArg3 arg3, TArg4 arg4) =>
        _pending.Enqueue(signal => action(signal, state, arg1, arg2, arg3, arg4));

    /// <summary>A copy of the unread part of a reader, whose buffer the network thread reuses.</summary>
    public NetDataReader MakeSafe(NetDataReader reader) => new(reader.GetRemainingBytes());

    public int Count => _pending.Count;

    /// <summary>Runs what was scheduled so far; called on the thread that raises the signal.</summary>
    public void Run(TSignal signal)
    {
        while (_pending.TryDequeue(out Action<TSignal>? action))
            action(signal);
    }
}
