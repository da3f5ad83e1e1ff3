// Stand-in for BraviLor.Utils.Async.PumpedSynchronizationContext: a synchronization context whose posted work runs only
// when its owner pumps it, so async code started on the game thread continues there, one frame at a time.
using System.Collections.Concurrent;

namespace BraviLor.Utils.Async;

public sealed class PumpedSynchronizationContext : SynchronizationContext
{
    private readonly ConcurrentQueue<(SendOrPostCallback Callback, object? State)> _posted = new();

    public int Pending => _posted.Count;

    public override void Post(SendOrPostCallback d, object? state) => _posted.Enqueue((d, state));

    public override void Send(SendOrPostCallback d, object? state) => d(state);

    public override SynchronizationContext CreateCopy() => this;

    /// <summary>Runs what was posted before this call, with this context current; work it posts waits for the next pump.</summary>
    public void Pump()
    {
        var previous = Current;
        SetSynchronizationContext(this);
        try
        {
            for (var count = _posted.Count; count > 0 && _posted.TryDequeue(out var work); count--)
                work.Callback(work.State);
        }
        finally
        {
            SetSynchronizationContext(previous);
        }
    }
}
