namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// A change a schedule makes: the game hour it happens at and whether the door is locked after it.
/// </summary>
public readonly record struct LockScheduleChange(double At, bool IsLocked);
