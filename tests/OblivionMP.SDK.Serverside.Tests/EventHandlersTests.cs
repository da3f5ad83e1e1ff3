/*
 * Raises networked events on the test host as if sent by a given player or by the server, then
 * reads the entities back to see whether the server-side handlers applied or refused them. Each
 * test builds its own cell with a distinct x and the acting player as master. It places the
 * entities it needs under ref ids that the events name them by, and most tests raise a refused
 * case next to an accepted one. The helpers wrap every entity and service access in host.Run.
 */
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;
using OblivionMP.SDK.Serverside.Archetypes;
using OblivionMP.SDK.Serverside.Items;

namespace OblivionMP.SDK.Serverside.Tests;

// The networked events 009's own handlers judge and apply, raised through the host's event service.
[Collection("Host")]
public class EventHandlersTests(Host host)
{
    /// <summary>
    /// RaiseAs makes origin the sender, the player the handlers judge the event by; PlayerId.Server
    /// is used for events coming from the server itself.
    /// </summary>
    private void Raise<T>(PlayerId origin, T networkEvent) where T : struct, INetworkedEvent =>
        host.Run(() => host.Services.Resolve<INetworkedEvents>().RaiseAs(origin, networkEvent));

    /// <summary>
    /// Creates the player's main character in the cell, passing the owner to Create and also
    /// setting it on PlayerId.
    /// </summary>
    private MainCharacter Character(Cell cell, byte player) => host.Run(() =>
    {
        var character = host.Entities.Create<MainCharacter>(cell, new PlayerId(player));
        character.PlayerId = new PlayerId(player);
        return character;
    });

    /// <summary>
    /// Gives a placed entity the ref id that ItemHolder.Of and the events' RefId fields point at.
    /// </summary>
    private T Placed<T>(Cell cell, uint refId) where T : struct, BraviLor.SDK.Archetypes.IArchetype => host.Run(() =>
    {
        var placed = host.Entities.Create<T>(cell);
        placed.As<RefIdMixin>().RefId = refId;
        return placed;
    });

    private void Give<T>(T inventory, uint form, int count) where T : struct, IInventory =>
        host.Run(() => host.Services.Resolve<Inventories>().Add(inventory, new InventoryEntry(new FormId(form), count, 0)));

    private int Count<T>(T inventory, uint form) where T : struct, IInventory =>
        host.Run(() => host.Services.Resolve<Inventories>().CountCarried(inventory, Stack(form, 0)));

    private static ItemStackData Stack(uint form, int count) =>
        new() { BaseId = new FormId(form), Count = count, Durability = -1, Charge = -1 };

    private static ItemTransferEvent Transfer(ItemTransferCause cause, ItemHolder from, ItemHolder to, ItemStackData stack) =>
        new() { Cause = cause, From = from, To = to, Stack = stack };

    private static ItemHolder Player(byte player) => ItemHolder.OfPlayer(new PlayerId(player));

    [Fact]
    public void A_lock_change_is_judged_by_its_source_and_a_lockpick_claim_is_held_until_released()
    {
        var cell = host.Cell(20, 1, master: 1);
        var (chest, picker) = host.Run(() =>
        {
            var container = host.Entities.Create<Container>(cell);
            container.RefId = 0x9001;
            container.As<LockState>().IsLocked = true;
            var character = host.Entities.Create<MainCharacter>(cell, new PlayerId(1));
            character.PlayerId = new PlayerId(1);
            return (container, character);
        });
        var lockState = chest.As<LockState>();

        // No claim has been made and no Actor is given, so this lockpick unlock is refused and the
        // chest stays locked.
        Raise(new PlayerId(1), new LockChangeEvent { RefId = 0x9001, IsLocked = false, Source = LockChangeSource.Lockpick });
        Assert.True(lockState.IsLocked);

        Raise(new PlayerId(1), new LockpickClaimEvent { Picker = picker, RefId = 0x9001 });
        // After the picker's claim, the same unlock naming the picker as Actor is applied.
        Raise(new PlayerId(1), new LockChangeEvent { Actor = picker, RefId = 0x9001, IsLocked = false, Source = LockChangeSource.Lockpick });
        Assert.False(lockState.IsLocked);

        // A script-sourced change from the server is applied, level included.
        Raise(PlayerId.Server, new LockChangeEvent { RefId = 0x9001, IsLocked = true, Level = 3, Source = LockChangeSource.Script });
        Assert.Equal((true, 3), (lockState.IsLocked, lockState.Level));
    }

    [Fact]
    public void Ref_state_changes_apply_to_a_known_ref_script_variables_merging_by_id_and_are_refused_for_an_unknown_one()
    {
        var cell = host.Cell(21, 1, master: 1);
        var chest = host.Run(() =>
        {
            var container = host.Entities.Create<Container>(cell);
            container.RefId = 0x9101;
            return container;
        });

        Raise(PlayerId.Server, new PresenceChangeEvent { RefId = 0x9101, Flag = PresenceFlag.Disabled, Value = true });
        // 0x9199 matches no entity, so this change touches nothing.
        Raise(PlayerId.Server, new PresenceChangeEvent { RefId = 0x9199, Flag = PresenceFlag.Disabled, Value = true });

        Assert.True(chest.As<Presence>().IsDisabled);

        Raise(PlayerId.Server, new ScriptVariablesChangeEvent { RefId = 0x9101, Variables = new() { RollIndex = 1, Variables = [new(1, 10), new(2, 20)] } });
        // The second set holds only variable 2; merged by id with the first, 1 keeps 10 and 2
        // becomes 25.
        Raise(PlayerId.Server, new ScriptVariablesChangeEvent { RefId = 0x9101, Variables = new() { RollIndex = 2, Variables = [new(2, 25)] } });
        Assert.Equal([new ScriptVariable(1, 10), new ScriptVariable(2, 25)], host.Run(() => chest.As<ScriptVariables>().GetVariables().ToArray()));
    }

    [Fact]
    public void An_item_transfer_is_made_for_the_senders_main_character_and_refused_to_a_sender_without_one()
    {
        var cell = host.Cell(22, 1, master: 4);
        var (item, character) = host.Run(() =>
        {
            var dropped = host.Entities.Create<DroppedItem>(cell);
            dropped.RefId = 0x9201;
            dropped.BaseId = new BraviLor.Relay.Common.Oblivion.FormId(0x55);
            dropped.StackSize = 5;
            var main = host.Entities.Create<MainCharacter>(cell, new PlayerId(4));
            main.PlayerId = new PlayerId(4);
            return (dropped, main);
        });
        // The stack gives only a count; the assertions show the base id 0x55 comes from the world
        // item 0x9201.
        ItemTransferEvent Pickup(byte player) => new()
        {
            Cause = ItemTransferCause.Pickup,
            From = ItemHolder.Of(ItemHolderKind.World, 0x9201),
            To = ItemHolder.OfPlayer(new PlayerId(player)),
            Stack = new ItemStackData { Count = 2 },
        };

        // No main character was made for player 9, so the pickup is refused and the stack stays at
        // 5.
        Raise(new PlayerId(9), Pickup(9));
        Assert.Equal(5, item.StackSize);

        // Player 4's pickup of 2 leaves 5 − 2 = 3 in the world and puts the form in the
        // character's equipment.
        Raise(new PlayerId(4), Pickup(4));
        Assert.Equal(3, item.StackSize);
        Assert.True(host.Run(() => host.Services.Resolve<Items.Inventories>()
            .Carries(character.As<Equipment>(), new BraviLor.Relay.Common.Oblivion.FormId(0x55))));
    }

    [Fact]
    public void A_drop_leaves_the_carried_stack_in_the_cell_under_a_server_ref_and_a_stack_not_carried_is_refused()
    {
        var cell = host.Cell(23, 1, master: 11);
        var equipment = Character(cell, 11).As<Equipment>();
        Give(equipment, 0x61, 3);
        // The drop targets the world with ref 0 and takes its cell from Placement.
        ItemTransferEvent Drop(int count) => Transfer(ItemTransferCause.Drop, Player(11), ItemHolder.Of(ItemHolderKind.World, 0),
            Stack(0x61, count)) with { Placement = new ItemPlacement { Cell = cell.FullCellId } };

        // Four is more than the 3 carried, so this drop is refused; the drop of 2 succeeds and
        // leaves 1 carried.
        Raise(new PlayerId(11), Drop(4));
        Raise(new PlayerId(11), Drop(2));

        // Single shows the refused drop made no item; the new item's ref is checked to fall at or
        // above 0xFFF00000, the range the test name calls a server ref.
        var item = Assert.Single(host.All<DroppedItem>(), i => i.BaseId == new FormId(0x61));
        Assert.True(item.RefId >= 0xFFF00000u);
        Assert.Equal((2, 1), (item.StackSize, Count(equipment, 0x61)));
    }

    [Fact]
    public void A_container_takes_what_is_put_in_and_gives_back_only_what_it_holds()
    {
        var cell = host.Cell(24, 1, master: 12);
        var equipment = Character(cell, 12).As<Equipment>();
        var chest = Placed<Container>(cell, 0x9301).As<ContainerItems>();
        var box = ItemHolder.Of(ItemHolderKind.Container, 0x9301);
        Give(equipment, 0x62, 2);

        Raise(new PlayerId(12), Transfer(ItemTransferCause.Container, Player(12), box, Stack(0x62, 2)));
        // Taking 3 when the chest holds 2 is refused as a whole, so the counts stay (2, 0).
        Raise(new PlayerId(12), Transfer(ItemTransferCause.Container, box, Player(12), Stack(0x62, 3)));
        Assert.Equal((2, 0), (Count(chest, 0x62), Count(equipment, 0x62)));

        // Taking 1 of the 2 succeeds: chest 1, player 1.
        Raise(new PlayerId(12), Transfer(ItemTransferCause.Container, box, Player(12), Stack(0x62, 1)));
        Assert.Equal((1, 1), (Count(chest, 0x62), Count(equipment, 0x62)));
    }

    [Fact]
    public void A_trade_with_a_merchants_chest_is_made_at_a_price_the_merchant_could_ask_or_pay_and_refused_past_it()
    {
        var cell = host.Cell(25, 1, master: 13);
        var equipment = Character(cell, 13).As<Equipment>();
        var chest = Placed<Container>(cell, 0x9302).As<ContainerItems>();
        // The template under the chest's ref id names merchant 0x9303 for it, with 100 barter
        // gold.
        host.Run(() =>
        {
            var template = host.Entities.Create<ContainerTemplate>();
            template.RefId = 0x9302;
            template.MerchantRefId = 0x9303;
            template.BarterGold = 100;
        });
        Give(chest, 0x63, 1);
        Give(equipment, 0x64, 1);
        // Form 15 is what the trades pay in: the assertions track its count as the prices change.
        Give(equipment, 15, 30);
        var box = ItemHolder.Of(ItemHolderKind.Container, 0x9302);
        ItemTransferEvent Trade(ItemHolder from, ItemHolder to, uint form, int price) =>
            Transfer(ItemTransferCause.Trade, from, to, Stack(form, 1)) with { MerchantRefId = 0x9303, UnitValue = 10, Price = price };

        // With a unit value of 10, buying at 22 and selling at 11 are both past the limit and
        // refused, leaving (1, 1, 30).
        Raise(new PlayerId(13), Trade(box, Player(13), 0x63, 22));
        Raise(new PlayerId(13), Trade(Player(13), box, 0x64, 11));
        Assert.Equal((1, 1, 30), (Count(chest, 0x63), Count(equipment, 0x64), Count(equipment, 15)));

        // Buying at 21 and selling at 10 are made: the player holds 30 − 21 + 10 = 19 of form 15.
        Raise(new PlayerId(13), Trade(box, Player(13), 0x63, 21));
        Raise(new PlayerId(13), Trade(Player(13), box, 0x64, 10));
        Assert.Equal((1, 1, 19), (Count(equipment, 0x63), Count(chest, 0x64), Count(equipment, 15)));
    }

    [Fact]
    public void A_pickpocket_takes_from_a_living_actor_and_is_refused_on_a_corpse()
    {
        var cell = host.Cell(26, 1, master: 14);
        var equipment = Character(cell, 14).As<Equipment>();
        var victim = Placed<Npc>(cell, 0x9304);
        var corpse = Placed<Npc>(cell, 0x9305);
        // Zero hp out of 10 makes this Npc a corpse; the victim's vitals are left as created.
        host.Run(() => (corpse.As<Vitals>().HpBase, corpse.As<Vitals>().Hp) = (10, 0));
        Give(victim.As<Equipment>(), 0x65, 2);
        Give(corpse.As<Equipment>(), 0x65, 2);

        // The corpse is tried first and refused, so it keeps both; the living victim then loses
        // one to the player.
        Raise(new PlayerId(14), Transfer(ItemTransferCause.Pickpocket, ItemHolder.Of(ItemHolderKind.Actor, 0x9305), Player(14), Stack(0x65, 1)));
        Raise(new PlayerId(14), Transfer(ItemTransferCause.Pickpocket, ItemHolder.Of(ItemHolderKind.Actor, 0x9304), Player(14), Stack(0x65, 1)));

        Assert.Equal((1, 1, 2), (Count(equipment, 0x65), Count(victim.As<Equipment>(), 0x65), Count(corpse.As<Equipment>(), 0x65)));
        // The accepted pickpocket leaves the victim's equipment marked as server-seeded.
        Assert.True(victim.As<Equipment>().IsServerSeeded);
    }

    [Fact]
    public void A_dead_actor_reporting_health_for_itself_is_revived()
    {
        var vitals = Character(host.Cell(28, 1, master: 17), 17).As<Vitals>();
        // Zero hp out of 10 makes the character dead before it reports its own health.
        host.Run(() => (vitals.HpBase, vitals.Hp) = (10, 0));

        // The sender's own character is the victim, and the event brings its hp from 0 to 5.
        Raise(new PlayerId(17), new HealthChangedEvent { Victim = vitals, Amount = 5 });

        Assert.Equal(5, vitals.Hp);
    }

    [Fact]
    public void A_harvest_marks_the_plant_harvested_by_the_sender_gives_it_the_stack_and_a_second_harvest_is_refused()
    {
        var cell = host.Cell(27, 1, master: 15);
        var equipment = Character(cell, 15).As<Equipment>();
        // Player 16 also has a main character, so the second harvest is not refused for lacking
        // one.
        Character(cell, 16);
        var plant = Placed<Flora>(cell, 0x9306);
        ItemTransferEvent Harvest(byte player) =>
            Transfer(ItemTransferCause.Harvest, ItemHolder.Of(ItemHolderKind.World, 0x9306), Player(player), Stack(0x66, 1));

        Raise(new PlayerId(15), Harvest(15));
        // Only the first harvest is applied: the plant records player 15, and only player 15's
        // equipment gets the one 0x66.
        Raise(new PlayerId(16), Harvest(16));

        Assert.Equal((true, new PlayerId(15)), (plant.IsHarvested, plant.HarvestedBy));
        Assert.Equal(1, Count(equipment, 0x66));
    }
}
