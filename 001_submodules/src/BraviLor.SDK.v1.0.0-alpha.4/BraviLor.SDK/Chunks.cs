using System;
using System.ComponentModel;
using Friflo.Engine.ECS;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

#nullable enable

namespace BraviLor.SDK.Chunks;

[EditorBrowsable(EditorBrowsableState.Never)]
public readonly ref partial struct ComponentChunk
{
    private readonly ref byte _origin;
}

public interface IArchetypeChunkView<out TSelf> : IEntityShape
    where TSelf : IArchetypeChunkView<TSelf>, allows ref struct
{
    /// <summary>Stable, layout-agnostic component set - same value regardless of file bonds.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    static abstract ComponentSet Components { get; }

    /// <summary>Bind a borrowed slot span to this chunk view. <paramref name="prototype"/> carries the
    /// archetype scope+handle for the chunk (scope-aware shape binding). Empty stays default when QF aborts.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    static abstract TSelf Bind(ReadOnlySpan<ChunkSlot> slots, ReadOnlySpan<RawEntity> entities, EntityHandle prototype);

    /// <summary>Index-default element view for handlers. Reads read live data, writes mark dirty.</summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    new TSelf At(int index);
}

internal interface IChunkSource
{
    ChunkBuffer Collect(ComponentSet components);
    EntityHandle Prototype { get; }
    void EnterQuery();
    void LeaveQuery();
}
