/*
 * Player is a typed view over an entity with PlayerScopeComponent, exposing its PlayerId through
 * PlayerAccessors. The getter reads the component in place. The setter writes a copy via
 * EntityHandle.Write and, when that returns true, replaces it through ReplaceIndexed keyed by
 * PlayerId. The Scope conversion, type tests and create/delete observers all go through the single
 * handle field, and module initializers declare the archetype and register a PlayerId index when
 * the assembly loads.
 */
using System.Buffers;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Friflo.Engine.ECS;
using BraviLor.Api.Idents;
using BraviLor.Api.Mapping.Tags;
using BraviLor.Api.Multiplayer;
using BraviLor.Api.Multiplayer.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Access;
using BraviLor.SDK.Attributes;
using BraviLor.SDK.Entities;

namespace BraviLor.SDK.Archetypes.Core;

[Archetype(Replication = Replication.OwnershipBased)]
[ExplicitComponent(typeof(PlayerScopeComponent))]
public readonly struct Player : IScope, IArchetype, IArchetypeQueryable, IEntityShape, IIndexed<PlayerId>
{
    private readonly EntityHandle _handle;

    public PlayerId PlayerId
    {
        // Needs the entity to have PlayerScopeComponent; TryGetPlayerId is the variant that
        // handles its absence.
        get => PlayerAccessors.GetPlayerId(in _handle);
        set => PlayerAccessors.SetPlayerId(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Player(EntityHandle handle) { _handle = handle; }

    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => PlayerAccessors.Components;

    public Player Keep() => this;

    /// <summary>
    /// Is, As and TryAs all delegate to the handle, so a Player can be reinterpreted as another
    /// archetype over the same entity.
    /// </summary>
    public bool Is<T>() where T : struct, IArchetypeQueryable => _handle.Is<T>();

    public T As<T>() where T : struct, IArchetypeQueryable => _handle.As<T>();

    public bool TryAs<T>(out T archetype) where T : struct, IArchetypeQueryable => _handle.TryAs<T>(out archetype);

    public bool IsValid => _handle.IsAlive();

    public static implicit operator Scope(Player value) => Scope.Of<Player>(in value);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(PlayerAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(PlayerAccessors.Components, handler);

    public static class Field
    {
        public static Shape<Player> All { get; } = Shape.Of<Player, PlayerScopeComponent>();

        /// <summary>
        /// Built with Value.Of, so writes through it use the field-level EntityHandle.Write
        /// overload rather than the copy-and-replace path of SetPlayerId.
        /// </summary>
        public static Value<Player, PlayerId> PlayerId { get; } =
            Value.Of<Player, PlayerScopeComponent, PlayerId>(PlayerScopeComponent.Fields.PlayerId);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class PlayerAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<PlayerScopeComponent>();

    public static PlayerId GetPlayerId(in EntityHandle handle) => handle.GetComponent<PlayerScopeComponent>().PlayerId;

    public static void SetPlayerId(in EntityHandle handle, PlayerId value)
    {
        var component = handle.GetComponent<PlayerScopeComponent>();
        if (!handle.Write(ref component, PlayerScopeComponent.Fields.PlayerId, value, default(WriteKind))) return;
        // Reached only when Write returns true; otherwise the stored component and the index stay
        // as they were.
        handle.ReplaceIndexed<PlayerScopeComponent, PlayerId>(in component);
    }

    public static bool TryGetPlayerId(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<PlayerScopeComponent>(out var component))
        {
            value = component.PlayerId;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// Built once and shared; the same instance keys the create and delete observers and backs the
    /// IArchetypeQueryable.Components property.
    /// </summary>
    public static ComponentSet Components { get; } =
        ComponentSet.Archetype(true, new[] { ComponentSet.Of<PlayerScopeComponent>() });
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class PlayerDeclared
{
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(Player));
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class PlayerIndex
{
    /// <summary>
    /// Registers the PlayerId index against PlayerScopeComponent at module load, before other code
    /// in the assembly runs.
    /// </summary>
    [ModuleInitializer]
    public static void Register() => IndexRegistry.Register<Player, PlayerId, PlayerScopeComponent>();
}
