/*
 * Tests the door lock schedule in three ways: the system over seeded linked doors,
 * DailyLockSchedule's choice of the latest open or close before a time, and ScheduledDoorTracker's
 * rule that one door of a pair acts on each change. The system test seeds an exterior cell in area
 * 1 and an interior one in area 2. It then starts the system, sets each area's hour and ticks.
 */
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;
using Microsoft.Extensions.Logging.Abstractions;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;

namespace OblivionMp.SnapshotLoader.Serverside.Tests;

public class DoorScheduleTests
{
    private const uint OutsideDoor = 0x11001, InsideDoor = 0x12001;

    [Fact]
    public void The_scheduled_door_pair_unlocks_and_locks_once_per_change_as_the_later_of_their_areas_clocks_passes()
    {
        using var world = new ServerWorld();
        WorldSnapshot snapshot = SnapshotSeedingTests.Shipped();
        var seeder = new SnapshotCellSeeder(snapshot, world.Entities, NullLogger.Instance);
        seeder.Seed(SnapshotSeedingTests.CreateCell(world.Entities, 1, OblivionCellIds.Exterior(0, 0)));
        seeder.Seed(SnapshotSeedingTests.CreateCell(world.Entities, 2, OblivionCellIds.Interior));
        var events = new RaisedEvents();
        var system = new DoorScheduleSystem(new SeedLoaderConfig(), snapshot, world.Entities, events, NullLogger.Instance);
        ((IStartedService)system).Start();

        SetHour(world.Entities, 1, 9);
        Tick(system);
        Assert.Empty(events.Raised);

        // At hour 11 the first tick raises one unlock for the outside door; the second tick raises
        // nothing, as that change is already taken.
        SetHour(world.Entities, 1, 11);
        Tick(system);
        Tick(system);
        Assert.Equal([(OutsideDoor, false)], events.Raised);

        // What the lock change does to both doors of the doorway.
        foreach (Door door in world.Entities.Query<Door>())
            door.As<LockState>().IsLocked = false;
        // Area 2's clock at 23 passes a lock change, so one lock is raised, again on the outside
        // door and not on its inside pair.
        SetHour(world.Entities, 2, 23);
        Tick(system);
        Assert.Equal([(OutsideDoor, false), (OutsideDoor, true)], events.Raised);
    }

    /// <summary>
    /// gameHours includes past days, and the change time uses the same scale. At 9.5 the last
    /// change is the previous day's close, 22 − 24 = −2. At exactly 10 the open counts. For 20 to
    /// 4, hour 26 is after the open at 20, and hour 29 is past the close at 24 + 4 = 28.
    /// </summary>
    [Theory]
    [InlineData(10, 22, 9.5, -2, true)]
    [InlineData(10, 22, 10, 10, false)]
    [InlineData(20, 4, 24 + 2, 20, false)]
    [InlineData(20, 4, 24 + 5, 28, true)]
    public void The_last_change_is_the_latest_open_or_close_also_across_midnight(
        int open, int close, double gameHours, double at, bool locked)
    {
        Assert.Equal(new LockScheduleChange(at, locked), new DailyLockSchedule(open, close).LastChange(gameHours));
    }

    [Fact]
    public void A_linked_door_skips_the_change_its_pair_took_and_takes_the_next_one()
    {
        // Both doors of a pair ask about each change; only the first to ask takes it, whichever
        // door that is.
        var tracker = new ScheduledDoorTracker();
        var opened = new LockScheduleChange(10, false);
        Assert.True(tracker.TryTake(OutsideDoor, InsideDoor, opened));
        Assert.False(tracker.TryTake(InsideDoor, OutsideDoor, opened));
        Assert.True(tracker.TryTake(InsideDoor, OutsideDoor, new LockScheduleChange(22, true)));
        Assert.False(tracker.TryTake(OutsideDoor, InsideDoor, new LockScheduleChange(22, true)));
    }

    private static void SetHour(IEntities entities, int area, float hour)
    {
        Assert.True(entities.TryLookup(new AreaId(area), out Area scope));
        scope.As<Time>().GameHour = hour;
    }

    private static void Tick(DoorScheduleSystem system) => ((IUpdatingService)system).Update(new UpdateTime(1f));

    /// <summary>
    /// Records the ref id and lock flag of each LockChangeEvent, in the order they are raised.
    /// </summary>
    private sealed class RaisedEvents : INetworkedEvents
    {
        public List<(uint RefId, bool IsLocked)> Raised { get; } = [];

        public INetworkedEventRaise Raise<T>(T networkEvent) where T : struct, INetworkedEvent
        {
            if (networkEvent is LockChangeEvent change)
                Raised.Add((change.RefId, change.IsLocked));
            return null!;
        }

        public void RaiseAs<T>(PlayerId origin, T networkEvent) where T : struct, INetworkedEvent
        {
        }
    }
}
