/*
 * Exercises the delta paths of components that hold lists, a map or quantized fields. A sender
 * marks fields dirty, WriteDelta emits only those, and ReadDelta on a receiver applies them while
 * leaving the receiver's other fields as they were. List changes travel as insert and remove
 * operations, so one sender and receiver pair is driven through an add, then ClearDirty, then a
 * remove. The appearance test also saves the whole component into the in-memory save tree and
 * loads it back.
 */
using System.Numerics;
using BraviLor.Native.Container;
using BraviLor.Native.LowLevel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using LiteNetLib.Utils;

namespace BraviLor.Relay.Common.Oblivion.Tests;

public class ChunkedComponentTests
{
    [Fact]
    public void Animation_state_sends_a_flag_and_a_list_insert_then_remove_as_deltas()
    {
        var sent = new AnimationStateComponent();
        // Components with lists are given an allocator through Init before any list call.
        sent.Init(AllocatorKind.Persistent);
        var received = new AnimationStateComponent();
        received.Init(AllocatorKind.Persistent);
        // This is set only on the receiver, so its surviving the delta shows that unsent fields
        // are left alone.
        received.ComboHitIndex = 3;

        sent.WeaponDrawn = true;
        sent.AddAnimActionSamples(new SequencedSample { Value = 7, Seq = 1 });
        var writer = new NetDataWriter();
        sent.WriteDelta(writer);
        received.ReadDelta(new NetDataReader(writer));

        Assert.True(received.WeaponDrawn);
        Assert.Equal(3, received.ComboHitIndex);
        Assert.Equal([new SequencedSample { Value = 7, Seq = 1 }], received.GetAnimActionSamples());

        // Clearing the dirty state after the first delta means the second delta is built from the
        // removal alone.
        sent.ClearDirty();
        sent.RemoveAtAnimActionSamples(0);
        // Reset rewinds the same writer, so the second delta starts at offset zero.
        writer.Reset();
        sent.WriteDelta(writer);
        received.ReadDelta(new NetDataReader(writer));

        Assert.Equal(0, received.AnimActionSamplesCount);
        // The flag still holds after a delta that did not carry it.
        Assert.True(received.WeaponDrawn);
    }

    [Fact]
    public void Animation_movement_sends_only_its_changed_fields_quantized()
    {
        var sent = new AnimationMovementComponent();
        sent.LookAtPoint = new Vector3(100f, -200f, 50f);
        sent.SampleTime = 42;
        var writer = new NetDataWriter();
        sent.WriteDelta(writer);

        // 8 + 3 × 3 + 4 = 21 bytes, which fits a ulong-sized header, three 3-byte quantized
        // coordinates for LookAtPoint and the 4-byte SampleTime.
        Assert.Equal(sizeof(ulong) + 3 * 3 + sizeof(uint), writer.Length);
        // StrideScale is never changed on the sender, so the receiver's 2 must come through
        // untouched.
        var received = new AnimationMovementComponent { StrideScale = 2f };
        received.ReadDelta(new NetDataReader(writer));

        Assert.Equal(42u, received.SampleTime);
        Assert.Equal(2f, received.StrideScale);
        // At 3 bytes per coordinate the point loses precision, so it is matched within 0.2 units
        // rather than exactly.
        Assert.True(Vector3.Distance(new Vector3(100f, -200f, 50f), received.LookAtPoint) < 0.2f);
    }

    [Fact]
    public void An_enchanted_item_form_sends_its_effects_list_insert_and_remove()
    {
        var sent = new EnchantedItemFormComponent(AllocatorKind.Persistent);
        // The constructor takes the allocator directly instead of a separate Init call; Value 250
        // exists only on the receiver.
        var received = new EnchantedItemFormComponent(AllocatorKind.Persistent) { Value = 250 };
        var fire = new MagicEffectEntry { EffectCode = 0x45524946, Magnitude = 10, Duration = 5 };

        sent.InsertEffects(0, fire);
        sent.EnchantmentCharge = 800;
        var writer = new NetDataWriter();
        sent.WriteDelta(writer);
        received.ReadDelta(new NetDataReader(writer));

        Assert.Equal([fire], received.GetEffects());
        // The charge arrives alongside the insert, while the receiver's own Value stays at 250.
        Assert.Equal((800, 250), (received.EnchantmentCharge, received.Value));

        sent.ClearDirty();
        sent.RemoveAtEffects(0);
        writer.Reset();
        sent.WriteDelta(writer);
        received.ReadDelta(new NetDataReader(writer));

        Assert.Equal(0, received.EffectsCount);
        // After the removal, the charge set by the first delta remains.
        Assert.Equal(800, received.EnchantmentCharge);
    }

    [Fact]
    public void Appearance_sends_a_face_morph_as_a_delta_and_comes_back_from_a_save()
    {
        // The narrow morph name serves as the map key on both sides.
        var brow = new NativeString256("BrowRidge", false);
        var sent = new AppearanceComponent();
        sent.Init(AllocatorKind.Persistent);
        sent.Sex = CharacterSex.Female;
        sent.SenescenceLevel = 2;
        // Sex and SenescenceLevel are cleared from the dirty set before the morph is set, so the
        // delta carries only the morph.
        sent.ClearDirty();
        sent.SetFaceMorph(brow, 0.75f);

        var writer = new NetDataWriter();
        sent.WriteDelta(writer);
        var received = new AppearanceComponent();
        received.Init(AllocatorKind.Persistent);
        received.ReadDelta(new NetDataReader(writer));

        Assert.Equal(0.75f, received.GetFaceMorph(brow));
        // The receiver keeps its defaults, Male and 0, because those fields were not in the delta.
        Assert.Equal((CharacterSex.Male, 0), (received.Sex, received.SenescenceLevel));

        var save = new MemorySaveWriter();
        // The in-memory writer serves as both the save writer and its context.
        sent.WriteSave(save, save);
        var loaded = new AppearanceComponent();
        loaded.Init(AllocatorKind.Persistent);
        // The load context is passed as null!, so this load is expected not to use it.
        loaded.ReadSave(new MemorySaveReader(save.Root!), null!);

        Assert.Equal(0.75f, loaded.GetFaceMorph(brow));
        // The save holds the whole component rather than the dirty set, so the fields left out of
        // the delta come back.
        Assert.Equal((CharacterSex.Female, 2), (loaded.Sex, loaded.SenescenceLevel));
    }
}
