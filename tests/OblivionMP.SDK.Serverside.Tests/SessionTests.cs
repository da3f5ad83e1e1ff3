/*
 * Checks server session behaviour on the shared host: refused door changes and lockpick claims,
 * cell respawn driven by game time, area time and weather, difficulty, script policies, and the
 * pure price, lock and door judges. World tests create entities inside host.Run, raise networked
 * events as a given player through INetworkedEvents, and step CellRespawnSystem with Tick. Respawn
 * timing is steered by writing the area's GameHour directly and ticking again. The barter and
 * judge tests call static or freshly made objects and do not use the host.
 */
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.ECS.Values.Scripting;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using BraviLor.SDK.Services;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Items;
using OblivionMP.SDK.Serverside.World;

namespace OblivionMP.SDK.Serverside.Tests;

// Refusals that go back, the respawn of cells and the session APIs other mods call, on the shared host.
[Collection("Host")]
public class SessionTests(Host host)
{
    /// <summary>
    /// Raises the event as though it came from origin, which decides whether it counts as a
    /// player's request or as the server's.
    /// </summary>
    private void Raise<T>(PlayerId origin, T networkEvent) where T : struct, INetworkedEvent =>
        host.Run(() => host.Services.Resolve<INetworkedEvents>().RaiseAs(origin, networkEvent));

    /// <summary>
    /// Returns the default Area when no area entity with that id exists.
    /// </summary>
    private Area AreaOf(int area) => host.Run(() => host.Entities.TryLookup(new AreaId(area), out Area found) ? found : default);

    /// <summary>
    /// Steps the respawn system through its IUpdatingService interface, four updates of 1f per
    /// call.
    /// </summary>
    private void Tick() => host.Run(() =>
    {
        for (var i = 0; i < 4; i++)
            ((IUpdatingService)host.Services.Resolve<CellRespawnSystem>()).Update(new UpdateTime(1f));
    });

    [Fact]
    public void A_refused_door_is_marked_to_be_sent_again_and_a_lockpick_claim_goes_to_the_players_of_the_area()
    {
        var cell = host.Cell(40, 1, master: 1);
        var (door, picker) = host.Run(() =>
        {
            var created = host.Entities.Create<Door>(cell);
            created.RefId = 0x9401;
            created.As<LockState>().IsLocked = true;
            var character = host.Entities.Create<MainCharacter>(cell, new PlayerId(1));
            character.PlayerId = new PlayerId(1);
            return (created, character);
        });
        // Sent is called with its result unused, before the events whose replies are checked
        // below.
        host.Sent();

        Raise(new PlayerId(1), new DoorTransitionEvent { Actor = picker, RefId = 0x9401, Transition = DoorTransition.Open });
        // The Open request on a locked door is refused: the door stays shut and its doorway
        // component is flagged ChangedFromApi.
        Assert.True(host.Run(() => !door.IsOpen && EntityHandle.Of(door).GetComponent<DoorwayComponent>().ChangedFromApi));

        Raise(new PlayerId(1), new LockpickClaimEvent { Picker = picker, RefId = 0x9401 });
        // The lockpick claim must produce at least one message to player 1, the only player in
        // area 40.
        Assert.Contains(host.Sent(), sent => sent.Player == 1);
    }

    [Fact]
    public void A_seeded_cell_respawns_when_asked_and_once_the_interval_of_game_time_has_passed()
    {
        var cell = host.Cell(41, 1, master: 1);
        var (plant, door) = host.Run(() =>
        {
            var flora = host.Entities.Create<Flora>(cell);
            flora.IsHarvested = true;
            var created = host.Entities.Create<Door>(cell);
            created.IsOpen = true;
            cell.As<CellSeeding>().IsSeeded = true;
            return (flora, created);
        });
        // RespawnNow resets the cell on request, without waiting for game time.
        host.Run(() => host.Services.Resolve<SessionRespawn>().RespawnNow(cell));
        Tick();
        Assert.False(host.Run(() => plant.IsHarvested || door.IsOpen));

        var area = AreaOf(41);
        host.Run(() => plant.IsHarvested = true);
        // One game hour short of the interval must leave the harvested flora alone.
        host.Run(() => area.As<Time>().GameHour = SessionRespawn.DefaultIntervalGameHours - 1);
        Tick();
        Assert.True(host.Run(() => plant.IsHarvested));
        // Reaching exactly DefaultIntervalGameHours is enough for the flora to come back.
        host.Run(() => area.As<Time>().GameHour = SessionRespawn.DefaultIntervalGameHours);
        Tick();
        Assert.False(host.Run(() => plant.IsHarvested));
    }

    [Fact]
    public void A_mastered_cell_is_seeded_with_its_containers_roll_and_its_items_and_containers_come_back_after_the_interval()
    {
        var cell = host.Cell(43, 1, master: 1);
        var (chest, item, template) = host.Run(() =>
        {
            var container = host.Entities.Create<Container>(cell);
            // The container and the template share RefId 0x9701; the template rolls an item of
            // form 0x71 into the container.
            container.RefId = 0x9701;
            var made = host.Entities.Create<ContainerTemplate>();
            made.RefId = 0x9701;
            made.Respawns = true;
            made.AddItems(new BaseContainerItem(new FormId(0x71), 2, FormType.Weapon));
            var dropped = host.Entities.Create<DroppedItem>(cell);
            (dropped.RefId, dropped.SeededCount, dropped.StackSize) = (0x9702, 3, 1);
            return (container.As<ContainerItems>(), dropped, made);
        });

        // Ticking alone seeds the mastered cell, with no RespawnNow call, and fills the chest from
        // the template.
        Tick();
        Assert.True(host.Run(() => cell.As<CellSeeding>().IsSeeded && host.Services.Resolve<Inventories>().Carries(chest, new FormId(0x71))));

        var area = AreaOf(43);
        host.Run(() => area.As<Time>().GameHour = SessionRespawn.DefaultIntervalGameHours);
        Tick();
        // After the interval the stack is back at its seeded 3, the chest is emptied, and the
        // template is marked to roll again.
        Assert.Equal((3, 0, true), host.Run(() => (item.StackSize, chest.ItemsCount, template.IsRollPending)));
    }

    [Fact]
    public void The_server_sets_an_areas_time_and_weather_and_the_session_apis_read_and_write_the_world()
    {
        host.Cell(42, 1, master: 1);
        var area = AreaOf(42);
        Raise(PlayerId.Server, new TimeChangeEvent { Area = area, GameHour = 13.5f, GameDaysPassed = 2, TimeScale = 30 });
        Raise(PlayerId.Server, new WeatherChangeEvent { Area = area, WeatherFormId = new FormId(0x38EEE), TransitionRatio = 0.5f });
        // Game time is days times 24 plus the hour: 2 × 24 + 13.5 = 61.5.
        Assert.Equal(61.5f, host.Run(() => host.Services.Resolve<SessionClock>().NowGameHours(new AreaId(42))));
        Assert.Equal(0x38EEEu, host.Run(() => area.As<Weather>().WeatherFormId.Value));
        host.Sent();

        // Sets the damage-dealt and damage-taken tiers, read back from the host's World.
        host.Run(() => host.Services.Resolve<SessionDifficulty>().Set(DifficultyTier.Adept, DifficultyTier.Novice));
        Assert.Equal((DifficultyTier.Adept, DifficultyTier.Novice), host.Run(() => (host.World.DamageDealt, host.World.DamageTaken)));

        var cell = host.Cell(42, 2, master: 1);
        host.Run(() =>
        {
            var container = host.Entities.Create<Container>(cell);
            container.RefId = 0x9601;
            container.As<ScriptPolicy>().Run = ScriptRunPolicy.Block;
        });
        var policies = host.Run(() => host.Services.Resolve<ScriptPolicies>());
        // A container whose policy is Block has its script events rejected as Blocked; a ref with
        // no entity gives null, meaning no reject reason.
        Assert.Equal(ScriptEventReject.Blocked, host.Run(() => policies.JudgeScriptEvent(0x9601)));
        Assert.Null(host.Run(() => policies.JudgeScriptEvent(0x9699)));
    }

    [Theory]
    [InlineData(10, 1, 10, false, true)]
    [InlineData(10, 1, 21, false, true)]
    [InlineData(10, 1, 22, false, false)]
    [InlineData(10, 1, 9, false, false)]
    [InlineData(10, 2, 21, true, false)]
    public void A_buy_price_is_between_the_worth_and_the_highest_markup_or_exactly_the_worth_for_a_master(
        int unitValue, int count, int price, bool master, bool valid) =>
        Assert.Equal(valid, new BarterPrices().IsBuyPriceValid(unitValue, count, price, master));

    [Fact]
    public void A_sell_price_is_capped_by_the_merchants_gold_and_lock_and_door_changes_are_judged_by_their_source()
    {
        var prices = new BarterPrices();
        // Worth is 50 × 2 = 100, but the cap from MerchantGold(30, 10) admits 60 and refuses 61,
        // while MerchantGold(30, 80) admits the full 100.
        Assert.True(prices.IsSellPriceValid(50, 2, 60, prices.MerchantGold(30, 10), false));
        Assert.False(prices.IsSellPriceValid(50, 2, 61, prices.MerchantGold(30, 10), false));
        Assert.True(prices.IsSellPriceValid(50, 2, 100, prices.MerchantGold(30, 80), false));

        LockChangeEvent Change(LockChangeSource source, bool locked) => new() { Source = source, IsLocked = locked };
        // Unlocking with a key depends on the third argument: false gives KeyMissing and true
        // gives null.
        Assert.Equal(LockChangeReject.KeyMissing, Locks.Judge(Change(LockChangeSource.Key, false), new FormId(7), false, false));
        Assert.Null(Locks.Judge(Change(LockChangeSource.Key, false), new FormId(7), true, false));
        // A lockpick unlock with no key form and no claim is refused as NoClaim, and a spell may
        // not lock, while a script may.
        Assert.Equal(LockChangeReject.NoClaim, Locks.Judge(Change(LockChangeSource.Lockpick, false), default, false, false));
        Assert.Equal(LockChangeReject.SourceCannotLock, Locks.Judge(Change(LockChangeSource.Spell, true), default, false, true));
        Assert.Null(Locks.Judge(Change(LockChangeSource.Script, true), default, false, false));
        // Opening a locked door is refused, but closing it is allowed.
        Assert.Equal(DoorTransitionReject.Locked, Doors.Judge(DoorTransition.Open, true));
        Assert.Null(Doors.Judge(DoorTransition.Close, true));
    }
}
