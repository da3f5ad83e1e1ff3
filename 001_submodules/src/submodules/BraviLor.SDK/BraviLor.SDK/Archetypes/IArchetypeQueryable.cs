using System.ComponentModel;
using Friflo.Engine.ECS;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes;

[EditorBrowsable(EditorBrowsableState.Never)]
public delegate void EntityHandler(in EntityHandle handle);

/// <summary>
/// An entity view usable as a query result or a state declaration. <see cref="Handle"/> and
/// <see cref="Components"/> are infrastructure, kept out of member listings.
/// </summary>
public interface IArchetypeQueryable : IEntityShape
{
    [EditorBrowsable(EditorBrowsableState.Never)] EntityHandle Handle { get; init; }
    [EditorBrowsable(EditorBrowsableState.Never)] ComponentSet Components { get; }
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal interface IComponentsById
{
    bool Has<T>(int entityId) where T : struct, IComponent;
    ref T Ref<T>(int entityId) where T : struct, IComponent;
}
