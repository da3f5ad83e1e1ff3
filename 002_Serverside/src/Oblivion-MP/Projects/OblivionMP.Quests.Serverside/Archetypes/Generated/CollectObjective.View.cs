namespace OblivionMp.Quests.Serverside.Archetypes;

using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;
using Friflo.Engine.ECS;

// Written by hand in the generator's place, in the shape of BraviLor.SDK's PlayerView.g.cs: the view's binding.
// A chunk's slots follow the order of Components' types by full name: CollectObjectiveArchetypeMarker, CollectObjectiveComponent, Mixins.ObjectiveStateComponent.
internal readonly ref partial struct CollectObjectiveView
{
    private CollectObjectiveView(ComponentChunk own, ComponentChunk slot2, ref readonly RawEntity entities, EntityHandle prototype, int index)
    {
        _own = own;
        _slot2 = slot2;
        _entities = ref entities;
        _prototype = prototype;
        _index = index;
        Handle = prototype.For(Unsafe.Add(ref Unsafe.AsRef(in entities), index));
    }

    // A field rather than a property, as the setters pass it by reference.
    public readonly EntityHandle Handle;

    EntityHandle IEntityShape.Handle => Handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static CollectObjectiveView Bind(ReadOnlySpan<ChunkSlot> slots, ReadOnlySpan<RawEntity> entities, EntityHandle prototype) =>
        slots.IsEmpty ? default : new(slots[1].Chunk, slots[2].Chunk, in MemoryMarshal.GetReference(entities), prototype, 0);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public CollectObjectiveView At(int index) => new(_own, _slot2, in _entities, _prototype, index);
}
