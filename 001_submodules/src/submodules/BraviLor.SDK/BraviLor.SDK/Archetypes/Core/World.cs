/*
 * World is an archetype view with no data fields, and its component set holds only
 * WorldArchetypeMarker. It offers the same handle-based type tests and create/delete observers as
 * the other archetypes, but has no Scope conversion and no index. A module initializer declares it
 * when the assembly loads.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Mapping.Tags;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes.Core;

/// <summary>
/// The world scope.
/// </summary>
[Archetype]
public readonly struct World : IArchetype, IArchetypeQueryable, IEntityShape
{
    private readonly EntityHandle _handle;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public World(EntityHandle handle) { _handle = handle; }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => WorldAccessors.Components;

    public World Keep() => this;

    public bool Is<T>() where T : struct, IArchetypeQueryable => _handle.Is<T>();

    public T As<T>() where T : struct, IArchetypeQueryable => _handle.As<T>();

    public bool TryAs<T>(out T archetype) where T : struct, IArchetypeQueryable => _handle.TryAs<T>(out archetype);

    /// <summary>
    /// True while the underlying entity is alive; the struct holds nothing else to check.
    /// </summary>
    public bool IsValid => _handle.IsAlive();

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(WorldAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(WorldAccessors.Components, handler);
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class WorldAccessors
{
    /// <summary>
    /// Lists WorldArchetypeMarker alone, so create and delete observers registered through World
    /// are filed under this one-component set.
    /// </summary>
    public static ComponentSet Components { get; } =
        ComponentSet.Archetype(true, new[] { ComponentSet.Of<WorldArchetypeMarker>() });
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class WorldDeclared
{
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(World));
}
