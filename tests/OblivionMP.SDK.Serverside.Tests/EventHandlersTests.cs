using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.Relay.Common.Oblivion.Rpc;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Events;
using BraviLor.SDK.Server.Entities;
using OblivionMP.SDK.Common.Archetypes;
using OblivionMP.SDK.Common.Archetypes.Mixins;
using OblivionMP.SDK.Common.Events;

namespace OblivionMP.SDK.Serverside.Tests;

// The networked events 009's own handlers judge and apply, raised through the host's event service.
[Collection("Host")]
public class EventHandlersTests(Host host)
{
    private void Raise<T>(PlayerId origin, T networkEvent) where T : struct, INetworkedEvent =>
        host.Run(() => host.Services.Resolve<INetworkedEvents>().RaiseAs(origin, networkEvent));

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

        Raise(new PlayerId(1), new LockChangeEvent { RefId = 0x9001, IsLocked = false, Source = LockChangeSource.Lockpick });
        Assert.True(lockState.IsLocked);

        Raise(new PlayerId(1), new LockpickClaimEvent { Picker = picker, RefId = 0x9001 });
        Raise(new PlayerId(1), new LockChangeEvent { Actor = picker, RefId = 0x9001, IsLocked = false, Source = LockChangeSource.Lockpick });
        Assert.False(lockState.IsLocked);

        Raise(PlayerId.Server, new LockChangeEvent { RefId = 0x9001, IsLocked = true, Level = 3, Source = LockChangeSource.Script });
        Assert.Equal((true, 3), (lockState.IsLocked, lockState.Level));
    }

    [Fact]
    public void Ref_state_changes_apply_to_a_known_ref_and_are_refused_for_an_unknown_one()
    {
        var cell = host.Cell(21, 1, master: 1);
        var chest = host.Run(() =>
        {
            var container = host.Entities.Create<Container>(cell);
            container.RefId = 0x9101;
            return container;
        });

        Raise(PlayerId.Server, new PresenceChangeEvent { RefId = 0x9101, Flag = PresenceFlag.Disabled, Value = true });
        Raise(PlayerId.Server, new PresenceChangeEvent { RefId = 0x9199, Flag = PresenceFlag.Disabled, Value = true });

        Assert.True(chest.As<Presence>().IsDisabled);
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
        ItemTransferEvent Pickup(byte player) => new()
        {
            Cause = ItemTransferCause.Pickup,
            From = ItemHolder.Of(ItemHolderKind.World, 0x9201),
            To = ItemHolder.OfPlayer(new PlayerId(player)),
            Stack = new ItemStackData { Count = 2 },
        };

        Raise(new PlayerId(9), Pickup(9));
        Assert.Equal(5, item.StackSize);

        Raise(new PlayerId(4), Pickup(4));
        Assert.Equal(3, item.StackSize);
        Assert.True(host.Run(() => host.Services.Resolve<Items.Inventories>()
            .Carries(character.As<Equipment>(), new BraviLor.Relay.Common.Oblivion.FormId(0x55))));
    }
}
