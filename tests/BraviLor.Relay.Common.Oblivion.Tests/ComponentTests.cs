/*
 * Tests a plain component's three forms: a delta of dirty fields only, a full snapshot through
 * Serialize, and a save through the in-memory JSON tree. It also tests tracked delta reads, which
 * compare each field's last change time, kept in a change store, with the time of the server write
 * in progress. The change store hands out refs into boxed components, so writes made through those
 * refs persist between calls.
 */
using System.Runtime.CompilerServices;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ConflictResolution;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Tests;

public class ComponentTests
{
    // Change components kept per entity, as the relay's change store keeps them
    private sealed class ChangeStore : IChangeTrackingStore
    {
        /// <summary>
        /// Keyed by component type and entity id, so each entity has its own change component per
        /// type.
        /// </summary>
        private readonly Dictionary<(Type, int), object> _boxes = [];

        public ref T GetChangeComponent<T>(int entityId) where T : struct, IComponent
        {
            // A box is created with a default value on first access; StrongBox keeps Value at one
            // heap location, so the returned ref stays valid after the method returns.
            if (!_boxes.TryGetValue((typeof(T), entityId), out var box)) _boxes[(typeof(T), entityId)] = box = new StrongBox<T>();
            return ref ((StrongBox<T>)box).Value;
        }
    }

    [Fact]
    public void A_change_crosses_the_wire_alone_as_a_delta_and_with_the_rest_as_a_snapshot()
    {
        var sent = new VitalsComponent { Hp = 50f, Magicka = 20f };
        sent.ClearDirty();
        sent.Hp = 10f;

        var delta = new NetDataWriter();
        sent.WriteDelta(delta);
        // One header byte plus the single dirty float gives 1 + 4 = 5 bytes, since Magicka was
        // cleared from the dirty set.
        Assert.Equal(1 + sizeof(float), delta.Length);

        var received = new VitalsComponent { Magicka = 99f };
        received.ReadDelta(new NetDataReader(delta));
        Assert.Equal((10f, 99f), (received.Hp, received.Magicka));

        var snapshot = new NetDataWriter();
        // Serialize writes every field whatever the dirty state, so the copy also gets the Magicka
        // of 20 that the delta left out.
        sent.Serialize(snapshot);
        var copy = default(VitalsComponent);
        copy.Deserialize(new NetDataReader(snapshot));
        Assert.Equal((10f, 20f), (copy.Hp, copy.Magicka));
    }

    [Fact]
    public void A_tracked_delta_older_than_a_field_s_last_change_skips_that_field_only()
    {
        var sent = new VitalsComponent { Hp = 10f, Magicka = 20f };
        var delta = new NetDataWriter();
        // No ClearDirty here, so the delta carries both Hp and Magicka.
        sent.WriteDelta(delta);

        var store = new ChangeStore();
        var target = default(VitalsComponent);
        // The using block scopes the server write time and store; HpNotifyChanged records time 100
        // as Hp's last change for entity 7.
        using (ComponentWriteContext.EnterServerAuthoring(100, store))
            target.HpNotifyChanged(7);
        // This read happens at time 50, before Hp's 100, so Hp is skipped and stays 0, while
        // Magicka has no recorded change and is applied and stamped 50.
        using (ComponentWriteContext.EnterServerAuthoring(50, store))
            target.ReadDeltaTracking(new NetDataReader(delta), 7);

        Assert.Equal((0f, 20f), (target.Hp, target.Magicka));
        Assert.Equal(50u, store.GetChangeComponent<VitalsComponent.ChangeComponent>(7).MagickaLastChanged);
    }

    [Fact]
    public void A_component_with_a_list_comes_back_from_a_save()
    {
        var saved = new EquipmentComponent();
        saved.Init(AllocatorKind.Persistent);
        saved.AddItems(new InventoryEntry(new FormId(0xA1), 3, 1) { Health = 0.5f });
        saved.AddItems(new InventoryEntry(new FormId(0xB2), 1, 0));
        saved.CurrentPoison = new FormId(0xC3);
        saved.IsServerSeeded = true;

        var writer = new MemorySaveWriter();
        // The writer passes itself as both the save writer and the context.
        saved.WriteSave(writer, writer);

        var loaded = new EquipmentComponent();
        loaded.Init(AllocatorKind.Persistent);
        loaded.ReadSave(new MemorySaveReader(writer.Root!), null!);

        // The lists compare entry by entry, including Health.
        Assert.Equal(saved.GetItems().ToArray(), loaded.GetItems().ToArray());
        Assert.Equal(new FormId(0xC3), loaded.CurrentPoison.FormId);
        Assert.True(loaded.IsServerSeeded);
    }
}
