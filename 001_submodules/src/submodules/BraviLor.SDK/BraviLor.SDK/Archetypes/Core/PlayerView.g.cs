using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Chunks;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes.Core;

public readonly ref struct PlayerView : IArchetypeChunkView<PlayerView>, IEntityShape
{
    readonly ComponentChunk _own;
    readonly ref readonly RawEntity _entities;
    readonly EntityHandle _prototype;
    readonly int _index;

    private PlayerView(ComponentChunk own, ref readonly RawEntity entities, EntityHandle prototype, int index)
    {
        _own = own;
        _entities = ref entities;
        _prototype = prototype;
        _index = index;
    }

    public static ComponentSet Components => PlayerAccessors.Components;

    public EntityHandle Handle => _prototype.For(Unsafe.Add(ref Unsafe.AsRef(in _entities), _index));

    public Player Keep() => new(Handle);

    public T As<T>() where T : struct, IArchetypeQueryable => Handle.As<T>();

    public static explicit operator Player(PlayerView view) => view.Keep();

    public PlayerId PlayerId => _own.As<PlayerScopeComponent>(_index).PlayerId;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static PlayerView Bind(ReadOnlySpan<ChunkSlot> slots, ReadOnlySpan<RawEntity> entities, EntityHandle prototype) =>
        slots.IsEmpty ? default : new(slots[0].Chunk, in MemoryMarshal.GetReference(entities), prototype, 0);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public PlayerView At(int index) => new(_own, in _entities, _prototype, index);
}
