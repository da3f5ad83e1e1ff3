// Stand-in for BraviLor.Api.Multiplayer.ECS.Managers.PendingActionScheduler<TSignal>: actions queued from any thread
// and run on the ECS thread when TSignal is raised.
using System.Collections.Concurrent;
using LiteNetLib.Utils;

namespace BraviLor.Api.Multiplayer.ECS.Managers;

public sealed class PendingActionScheduler<TSignal>
{
    private readonly ConcurrentQueue<Action<TSignal>> _pending = new();

    public void Schedule<TState, TArg>(Action<TSignal, TState, TArg> action, TState state, TArg arg) =>
        _pending.Enqueue(signal => action(signal, state, arg));

    /// <summary>A copy of the unread part of a reader, whose buffer the network thread reuses.</summary>
    public NetDataReader MakeSafe(NetDataReader reader) => new(reader.GetRemainingBytes());

    /// <summary>Runs what was scheduled so far; called on the ECS thread when the signal is raised.</summary>
    public void Run(TSignal signal)
    {
        while (_pending.TryDequeue(out Action<TSignal>? action))
            action(signal);
    }
}
