using System.ComponentModel;
using BraviLor.Api.Mapping.Data;
using BraviLor.Api.Mapping.Tags;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes.Access;

/// <summary>
/// A reference to an archetype's state field, typed by the archetype and the field's value,
/// applied to an entity later through its <see cref="ValueAccess{TValue}"/>.
/// </summary>
public readonly struct Value<TShape, TValue> where TShape : struct, IArchetypeQueryable
{
    internal ValueAccess<TValue> Access { get; }
    internal Value(ValueAccess<TValue> access) { Access = access; }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class Value
{
    public static Value<TShape, TValue> Of<TShape, TComponent, TValue>(Field<TComponent, TValue> field)
        where TShape : struct, IArchetypeQueryable where TComponent : struct, IReadyComponent
        => new(new ValueAccess<TComponent, TValue>(field));

    /// <summary>
    /// An indexed component's field holding its index key -- writes through it reindex the component.
    /// </summary>
    public static Value<TShape, TKey> OfIndexed<TShape, TComponent, TKey>(Field<TComponent, TKey> field)
        where TShape : struct, IArchetypeQueryable where TComponent : struct, IReadyComponent, Friflo.Engine.ECS.IIndexedComponent<TKey>
        => new(new IndexedValueAccess<TComponent, TKey>(field));
}

/// <summary>
/// Non-generic access to a concrete state field: its component type, field number and api-write flag.
/// </summary>
internal abstract class ValueAccess
{
    internal abstract Type Component { get; }
    internal abstract int Field { get; }
    internal abstract bool WasSetFromApi(in EntityHandle handle);
    internal abstract void ClearApiFlag(in EntityHandle handle);
}

/// <summary>
/// Access to a concrete state field's value, typed by the value type.
/// </summary>
internal abstract class ValueAccess<TValue> : ValueAccess
{
    internal abstract bool Write(in EntityHandle handle, TValue value, WriteKind kind);
    internal abstract TValue Read(in EntityHandle handle);
    internal abstract void Set(in EntityHandle handle, TValue value);
}

internal sealed class ValueAccess<TComponent, TValue> : ValueAccess<TValue> where TComponent : struct, IReadyComponent
{
    private Field<TComponent, TValue> _field;

    public ValueAccess(Field<TComponent, TValue> field)
    {
        _field = field;
        (Component, Field) = (typeof(TComponent), (int)_field);
    }

    internal override Type Component { get; }
    internal override int Field { get; }
    internal override bool Write(in EntityHandle handle, TValue value, WriteKind kind)
        => handle.Write(_field, value, kind);
    internal override TValue Read(in EntityHandle handle)
        => _field.Get(handle.GetComponent<TComponent>());
    internal override void Set(in EntityHandle handle, TValue value)
        => _field.Set(ref handle.GetComponent<TComponent>(), value);
    internal override bool WasSetFromApi(in EntityHandle handle)
        => _field.WasSetFromApi(handle.GetComponent<TComponent>());
    internal override void ClearApiFlag(in EntityHandle handle)
        => handle.GetComponent<TComponent>().ClearApiFlag((int)_field);
}

/// <summary>
/// The access for an indexed component's field, whose write copies the component, writes the
/// copy and reindexes it once.
/// </summary>
internal sealed class IndexedValueAccess<TComponent, TKey> : ValueAccess<TKey> where TComponent : struct, IReadyComponent, Friflo.Engine.ECS.IIndexedComponent<TKey>
{
    private Field<TComponent, TKey> _field;

    public IndexedValueAccess(Field<TComponent, TKey> field)
    {
        _field = field;
        (Component, Field) = (typeof(TComponent), (int)_field);
    }

    internal override Type Component { get; }
    internal override int Field { get; }
    internal override bool Write(in EntityHandle handle, TKey value, WriteKind kind)
    {
        var copy = handle.GetComponent<TComponent>();
        var wrote = handle.Write(ref copy, _field, value, kind);
        if (wrote) handle.ReplaceIndexed<TComponent, TKey>(in copy);
        return wrote;
    }
    internal override TKey Read(in EntityHandle handle)
        => _field.Get(handle.GetComponent<TComponent>());
    internal override void Set(in EntityHandle handle, TKey value)
    {
        var copy = handle.GetComponent<TComponent>();
        _field.Set(ref copy, value);
        handle.ReplaceIndexed<TComponent, TKey>(in copy);
    }
    internal override bool WasSetFromApi(in EntityHandle handle)
        => _field.WasSetFromApi(handle.GetComponent<TComponent>());
    internal override void ClearApiFlag(in EntityHandle handle)
        => handle.GetComponent<TComponent>().ClearApiFlag((int)_field);
}
