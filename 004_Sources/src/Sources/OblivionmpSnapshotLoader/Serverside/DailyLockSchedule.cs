namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// The daily lock times of the scheduled doors: the hour they unlock and the hour they lock.
/// </summary>
public readonly record struct DailyLockSchedule
{
    public const int HoursPerDay = 24;

    public DailyLockSchedule(int openHour, int closeHour)
    {
        if (openHour is < 0 or >= HoursPerDay)
        {
            throw new ArgumentOutOfRangeException(nameof(openHour), openHour, "An hour of the day is 0 to 23.");
        }

        if (closeHour is < 0 or >= HoursPerDay)
        {
            throw new ArgumentOutOfRangeException(nameof(closeHour), closeHour, "An hour of the day is 0 to 23.");
        }

        if (openHour == closeHour)
        {
            throw new ArgumentException(
                $"A schedule that opens and closes at {openHour} never says which.",
                nameof(closeHour));
        }

        OpenHour = openHour;
        CloseHour = closeHour;
    }

    public int OpenHour { get; }

    public int CloseHour { get; }

    /// <summary>
    /// The latest open or close at or before <paramref name="gameHours" />, in game hours since the world began.
    /// </summary>
    public LockScheduleChange LastChange(double gameHours)
    {
        double today = Math.Floor(gameHours / HoursPerDay) * HoursPerDay;
        double opened = Latest(today + OpenHour, gameHours);
        double closed = Latest(today + CloseHour, gameHours);
        return closed > opened ? new LockScheduleChange(closed, IsLocked: true) : new LockScheduleChange(opened, IsLocked: false);
    }

    private static double Latest(double today, double gameHours) => today <= gameHours ? today : today - HoursPerDay;
}
