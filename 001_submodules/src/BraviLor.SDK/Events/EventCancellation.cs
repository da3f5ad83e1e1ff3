/*
 * Records whether a networked event was cancelled, by which mod and why, and enforces which stages
 * may cancel. RunStage sets the current stage and mod before each handler runs, so Cancel can name
 * the mod and throw for Apply, Observe or Rejected.
 */
using BraviLor.SDK.Attributes;

namespace BraviLor.SDK.Events;

internal sealed class EventCancellation
{
    private Stage? _currentStage;
    private string _currentMod = string.Empty;

    public bool IsCancelled { get; private set; }

    public string CancelledBy { get; private set; } = string.Empty;

    public object? Reason { get; private set; }

    /// <summary>
    /// Builds a cancellation that is already set, as used for refusals from the server. No stage is
    /// set on it.
    /// </summary>
    public static EventCancellation Cancelled(string cancelledBy, object? reason) => new()
    {
        IsCancelled = true, CancelledBy = cancelledBy, Reason = reason
    };

    public void SetCurrentStage(Stage? stage)
    {
        _currentStage = stage;
    }

    public void SetCurrentMod(string mod)
    {
        _currentMod = mod;
    }

    public void Cancel(object? reason)
    {
        if (_currentStage is Stage.Apply or Stage.Observe or Stage.Rejected)
            throw new InvalidOperationException(
                $"'{_currentMod}' cancelled the event at Stage.{_currentStage}. Only Stage.Validate and " +
                "Stage.Filter may cancel an event.");

        // A null stage means Cancel was called outside RunStage, and that is allowed.
        if (_currentStage is not (null or Stage.Validate or Stage.Filter))
            throw new ArgumentOutOfRangeException(nameof(_currentStage), _currentStage, "Unhandled networked event stage.");
                
        // The first cancellation wins, so later calls keep the first reason and mod.
        if (IsCancelled)
            return;
                
        IsCancelled = true;
        Reason = reason;
        CancelledBy = _currentMod;
    }
}
