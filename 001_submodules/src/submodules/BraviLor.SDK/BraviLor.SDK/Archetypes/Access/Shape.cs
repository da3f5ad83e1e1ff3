using System.ComponentModel;
using BraviLor.Api.Mapping.Tags;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes.Access;

/// <summary>
/// A reference to all state fields of an archetype, bound to the archetype's shape component.
/// </summary>
public readonly struct Shape<TShape> where TShape : struct, IArchetypeQueryable
{
    internal ShapeAccess Access { get; }
    internal Shape(ShapeAccess access) { Access = access; }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class Shape
{
    public static Shape<TShape> Of<TShape, TComponent>()
        where TShape : struct, IArchetypeQueryable where TComponent : struct, IReadyComponent
        => new(new ShapeAccess<TComponent>());
}

/// <summary>Non-generic access to the shape component's api-write flag, per concrete component.</summary>
internal abstract class ShapeAccess
{
    internal abstract Type Component { get; }
    internal abstract bool WasOverridden(in EntityHandle handle);
    internal abstract void Applied(in EntityHandle handle);
}

internal sealed class ShapeAccess<TComponent> : ShapeAccess where TComponent : struct, IReadyComponent
{
    internal override Type Component => typeof(TComponent);
    internal override bool WasOverridden(in EntityHandle handle) => handle.GetComponent<TComponent>().ChangedFromApi;
    internal override void Applied(in EntityHandle handle) => handle.GetComponent<TComponent>().ClearApiFlag();
}
