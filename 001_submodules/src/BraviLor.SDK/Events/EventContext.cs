/*
 * Per-event view handed to each handler: the origin player, whether the local client raised the
 * event, and the cancellation state.
 */
using System.ComponentModel;
using BraviLor.Api.Idents;

namespace BraviLor.SDK.Events;

public readonly struct EventContext
{
    internal EventContext(PlayerId origin, bool isRaisingClient, EventCancellation cancellation)
    {
        Origin = origin;
        IsRaisingClient = isRaisingClient;
        Cancellation = cancellation;
    }

    public PlayerId Origin { get; }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsRaisingClient { get; }
        
    public string CancelledBy => Cancellation.CancelledBy;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public bool IsCancelled => Cancellation.IsCancelled;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public object? CancellationReason => Cancellation.Reason;

    /// <summary>
    /// Every copy of this struct shares one EventCancellation object. A Cancel through any copy is
    /// therefore seen by RunStage and by the handlers that run later.
    /// </summary>
    internal EventCancellation Cancellation { get; }

    public void Cancel<TReason>(TReason reason)
    {
        Cancellation.Cancel(reason);
    }

    public void Cancel()
    {
        Cancellation.Cancel(null);
    }
}
