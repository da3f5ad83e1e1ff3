/*
 * Once a second of server time, the system gathers the live doors whose ids are in the snapshot's
 * scheduled set, reads each door's area clock together with its paired door's, and asks the daily
 * schedule for the latest open or close at that hour. It raises a script lock change only when the
 * tracker reports the change as new and the door's lock state differs. Start builds the schedule
 * from the config; while schedules are off or the hours are rejected, the schedule stays null and
 * Update does nothing.
 */
using Microsoft.Extensions.Logging;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;

namespace OblivionMp.SnapshotLoader.Serverside;

/// <summary>
/// Locks and unlocks the snapshot's scheduled doors at the hours the config sets.
/// </summary>
[Service]
public sealed partial class DoorScheduleSystem(
    SeedLoaderConfig config,
    WorldSnapshot snapshot,
    IEntities entities,
    INetworkedEvents events,
    ILogger logger
) : IUpdatingService
{
    private const float ScanIntervalSeconds = 1f;

    private readonly ScheduledDoorTracker _tracker = new();

    // Reused between scans.
    private readonly Dictionary<uint, Door> _doorByRefId = [];
    private DailyLockSchedule? _schedule;
    /// <summary>
    /// Starting at the interval makes the first Update with a schedule scan at once instead of
    /// waiting a second.
    /// </summary>
    private float _sinceScan = ScanIntervalSeconds;

    private void Start()
    {
        DoorScheduleConfig settings = config.DoorSchedule;
        if (!settings.Enabled)
        {
            logger.LogInformation(
                "Door schedules are off in the config, the server's own logic locks the doors"
            );
            return;
        }

        try
        {
            // Out-of-range or equal hours throw; the out-of-range exception derives from
            // ArgumentException, so both cases land in the catch.
            _schedule = new DailyLockSchedule(settings.OpenHour, settings.CloseHour);
        }
        catch (ArgumentException exception)
        {
            logger.LogWarning(
                exception,
                "Door schedules are off: the config's hours {OpenHour} to {CloseHour} are not a schedule",
                settings.OpenHour,
                settings.CloseHour
            );
            return;
        }

        logger.LogInformation(
            "{Count} scheduled doors unlock at {OpenHour}:00 and lock at {CloseHour}:00",
            snapshot.ScheduledDoors.Count,
            settings.OpenHour,
            settings.CloseHour
        );
    }

    private void Update()
    {
        if (
            _schedule is not { } schedule
            || snapshot.ScheduledDoors.Count == 0
        )
        {
            return;
        }

        _sinceScan += Time.DeltaTime;
        if (_sinceScan < ScanIntervalSeconds)
        {
            return;
        }

        // Reset to zero rather than subtracting the interval, so one long frame causes one scan,
        // not a burst of catch-up scans.
        _sinceScan = 0;
        // Rebuilt every scan so doors gone from the world drop out, and a paired door is found
        // only while it is live and scheduled.
        _doorByRefId.Clear();
        foreach (Door door in entities.Query<Door>())
        {
            if (snapshot.ScheduledDoors.Contains(door.RefId))
            {
                _doorByRefId[door.RefId] = door;
            }
        }
        // A separate pass after the map is complete lets each door find its pair whatever order
        // the query returned them in.
        foreach (Door door in _doorByRefId.Values)
        {
            Follow(schedule, door);
        }
    }

    private void Follow(DailyLockSchedule schedule, Door door)
    {
        uint linkedRefId = door.As<DoorwaySeedOrigin>().LinkedRefId;
        if (LatestGameHours(door, linkedRefId) is not { } gameHours)
        {
            // The door is not simulated in any world yet, there is nothing to hold a lock on.
            return;
        }

        // With hours 10 to 22 and a clock at 254, today is 240, the open falls at 250 and the
        // close at 238, so the result is unlocked at 250.
        LockScheduleChange change = schedule.LastChange(gameHours);
        // The tracker marks the pair too, so the other door of a doorway skips this same change.
        if (!_tracker.TryTake(door.RefId, linkedRefId, change))
        {
            return;
        }

        // The change is already recorded as taken, so a door already in that state is not checked
        // again for it.
        if (door.As<LockState>().IsLocked == change.IsLocked)
        {
            return;
        }

        events.Raise(new LockChangeEvent
        {
            RefId = door.RefId,
            IsLocked = change.IsLocked,
            Source = LockChangeSource.Script,
        });
        logger.LogInformation(
            "Door {RefId:X8} {Change} by its schedule",
            door.RefId,
            change.IsLocked ? "locked" : "unlocked"
        );
    }

    /// <summary>
    /// The later of the door's own world clock and its paired door's, in game hours since the world began. Doors of
    /// a paired doorway step together, taking the later clock keeps one of them from locking while the other was
    /// reported behind it. <see langword="null" /> while neither is simulated.
    /// </summary>
    private double? LatestGameHours(Door door, uint linkedRefId)
    {
        double? own = GameHours(door);
        double? linked = linkedRefId != 0
            && _doorByRefId.TryGetValue(linkedRefId, out Door linkedDoor)
            ? GameHours(linkedDoor)
            : null;
        // Own 250.5 and paired 251 give 251; with only one clock known, that one is used.
        return own is { } a && linked is { } b ? Math.Max(a, b) : own ?? linked;
    }

    private double? GameHours(Door door)
    {
        if (
            !entities.TryGetScope<Door, Cell>(door, out Cell cell)
            || !entities.TryLookup(cell.FullCellId.AreaId, out Area area)
        )
        {
            return null;
        }

        Time time = area.As<Time>();
        // A clock at day 0 and hour 0 counts as not yet set. Days 10.4 and hour 14 give 10 × 24 +
        // 14 = 254.
        return time is { GameDaysPassed: 0, GameHour: 0 }
            ? null
            : Math.Floor(time.GameDaysPassed) * DailyLockSchedule.HoursPerDay + time.GameHour;
    }
}
