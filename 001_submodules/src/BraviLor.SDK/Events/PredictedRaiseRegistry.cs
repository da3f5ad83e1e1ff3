using BraviLor.Api.Multiplayer.Protocol.Enums;

namespace BraviLor.SDK.Events;

/// <summary>
/// The rollbacks of a client's predicted raises still waiting for the server, oldest first per event code. A refusal
/// rolls back the oldest.
/// </summary>
internal sealed class PredictedRaiseRegistry
{
    private readonly Dictionary<RelayMessageCode, Queue<Action?>> _pending = new();

    public void Raised(RelayMessageCode code, Action? rollback)
    {
        if (!_pending.TryGetValue(code, out Queue<Action?>? queue))
            _pending[code] = queue = new Queue<Action?>();
        queue.Enqueue(rollback);
    }

    public void RollBackRefused(RelayMessageCode code)
    {
        if (_pending.TryGetValue(code, out Queue<Action?>? queue) && queue.TryDequeue(out Action? rollback))
            rollback?.Invoke();
    }
}
