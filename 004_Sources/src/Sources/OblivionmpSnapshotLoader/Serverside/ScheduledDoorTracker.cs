namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// The last change each scheduled door took, so the same change is not made twice.
/// </summary>
public sealed class ScheduledDoorTracker
{
    private readonly Dictionary<uint, double> _takenAtByRefId = [];

    /// <summary>
    /// Whether the door takes <paramref name="change" />; true once per change. A paired door is marked as having
    /// taken the same change.
    /// </summary>
    public bool TryTake(uint refId, uint linkedRefId, LockScheduleChange change)
    {
        if (_takenAtByRefId.TryGetValue(refId, out double takenAt) && takenAt == change.At)
        {
            return false;
        }

        _takenAtByRefId[refId] = change.At;
        if (linkedRefId != 0)
        {
            _takenAtByRefId[linkedRefId] = change.At;
        }

        return true;
    }
}
