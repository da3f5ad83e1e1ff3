using System.ComponentModel;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes.Access;

/// <summary>
/// A reference to a collection field on shape <typeparamref name="TShape"/> --
/// <see cref="Value"/> names the field, <see cref="Open"/> opens an access per entity.
/// </summary>
public readonly struct Collection<TShape, TAccess> where TShape : struct, IArchetypeQueryable
    where TAccess : allows ref struct
{
    internal ValueAccess Value { get; }
    internal CollectionAccess<TAccess> Open { get; }
    internal Collection(ValueAccess value, CollectionAccess<TAccess> open) { Value = value; Open = open; }
}

/// <summary>
/// Creates a <see cref="Collection{TShape, TAccess}"/> from a component field and its open accessor.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class Collection
{
    public static Collection<TShape, TAccess> Of<TShape, TComponent, TValue, TAccess>(
        Field<TComponent, TValue> field, CollectionAccess<TAccess> open)
        where TShape : struct, IArchetypeQueryable
        where TComponent : struct, IReadyComponent
        where TAccess : allows ref struct
        => new(new ValueAccess<TComponent, TValue>(field), open);
}

public delegate TAccess CollectionAccess<out TAccess>(in EntityHandle handle) where TAccess : allows ref struct;
