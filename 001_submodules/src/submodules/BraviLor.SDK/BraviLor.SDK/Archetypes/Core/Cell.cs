/*
 * Cell is a value-type view over an entity handle that exposes the FullCellId and MasterClient
 * fields of CellScopeComponent through CellAccessors. Setters copy the component, write the copy
 * with EntityHandle.Write, and on success replace it through ReplaceIndexed keyed by FullCellId.
 * The nested Field class holds reusable references to the same fields for applying to entities
 * later, with FullCellId built by Value.OfIndexed so its writes reindex too. Module initializers
 * declare the archetype and register the FullCellId index when the assembly loads.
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
[ExplicitComponent(typeof(CellScopeComponent))]
public readonly struct Cell : IScope, IArchetype, IArchetypeQueryable, IEntityShape, IIndexed<FullCellId>
{
    /// <summary>
    /// The only state; every member reads or writes through it, so copies of a Cell refer to the
    /// same entity.
    /// </summary>
    private readonly EntityHandle _handle;

    [Index]
    public FullCellId FullCellId
    {
        get => CellAccessors.GetFullCellId(in _handle);
        set => CellAccessors.SetFullCellId(in _handle, value);
    }

    public PlayerId MasterClient
    {
        get => CellAccessors.GetMasterClient(in _handle);
        set => CellAccessors.SetMasterClient(in _handle, value);
    }

    [EditorBrowsable(EditorBrowsableState.Never)]
    public Cell(EntityHandle handle) { _handle = handle; }

    /// <summary>
    /// The init accessor lets code that knows the type only through IArchetypeQueryable set the
    /// handle in an object initializer instead of calling the constructor.
    /// </summary>
    EntityHandle IArchetypeQueryable.Handle
    {
        get => _handle;
        init => _handle = value;
    }

    EntityHandle IEntityShape.Handle => _handle;

    ComponentSet IArchetypeQueryable.Components => CellAccessors.Components;

    public Cell Keep() => this;

    public bool Is<T>() where T : struct, IArchetypeQueryable => _handle.Is<T>();

    public T As<T>() where T : struct, IArchetypeQueryable => _handle.As<T>();

    public bool TryAs<T>(out T archetype) where T : struct, IArchetypeQueryable => _handle.TryAs<T>(out archetype);

    /// <summary>
    /// Reports whether the entity is still alive, not whether it still has CellScopeComponent.
    /// </summary>
    public bool IsValid => _handle.IsAlive();

    /// <summary>
    /// Lets a Cell be passed wherever a Scope is expected.
    /// </summary>
    public static implicit operator Scope(Cell value) => Scope.Of<Cell>(in value);

    /// <summary>
    /// Handlers are filed under CellAccessors.Components, the same instance the Components property
    /// returns.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveCreated(EntityHandler handler) => CreateHandlerRegistry.Observe(CellAccessors.Components, handler);

    [EditorBrowsable(EditorBrowsableState.Never)]
    public static void ObserveDeleted(EntityHandler handler) => DeleteHandlerRegistry.Observe(CellAccessors.Components, handler);

    public static class Field
    {
        public static Shape<Cell> All { get; } = Shape.Of<Cell, CellScopeComponent>();

        /// <summary>
        /// Uses OfIndexed rather than Of, so writes through this reference copy the component,
        /// write the copy and reindex it once.
        /// </summary>
        public static Value<Cell, FullCellId> FullCellId { get; } =
            Value.OfIndexed<Cell, CellScopeComponent, FullCellId>(CellScopeComponent.Fields.FullCellId);

        public static Value<Cell, PlayerId> MasterClient { get; } =
            Value.Of<Cell, CellScopeComponent, PlayerId>(CellScopeComponent.Fields.MasterClient);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<CellScopeComponent>();

    public static FullCellId GetFullCellId(in EntityHandle handle) => handle.GetComponent<CellScopeComponent>().FullCellId;

    public static void SetFullCellId(in EntityHandle handle, FullCellId value)
    {
        // Works on a copy, so the stored component changes only after the write succeeds and
        // ReplaceIndexed stores it.
        var component = handle.GetComponent<CellScopeComponent>();
        if (!handle.Write(ref component, CellScopeComponent.Fields.FullCellId, value, default(WriteKind))) return;
        handle.ReplaceIndexed<CellScopeComponent, FullCellId>(in component);
    }

    public static bool TryGetFullCellId(in EntityHandle handle, out FullCellId value)
    {
        if (handle.TryGetComponent<CellScopeComponent>(out var component))
        {
            value = component.FullCellId;
            return true;
        }
        value = default;
        return false;
    }

    public static PlayerId GetMasterClient(in EntityHandle handle) => handle.GetComponent<CellScopeComponent>().MasterClient;

    public static void SetMasterClient(in EntityHandle handle, PlayerId value)
    {
        var component = handle.GetComponent<CellScopeComponent>();
        if (!handle.Write(ref component, CellScopeComponent.Fields.MasterClient, value, default(WriteKind))) return;
        // Although only MasterClient changed, the whole component is replaced through
        // ReplaceIndexed with the FullCellId key type, the same path SetFullCellId takes.
        handle.ReplaceIndexed<CellScopeComponent, FullCellId>(in component);
    }

    public static bool TryGetMasterClient(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<CellScopeComponent>(out var component))
        {
            value = component.MasterClient;
            return true;
        }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } =
        ComponentSet.Archetype(true, new[] { ComponentSet.Of<CellScopeComponent>() });
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CellDeclared
{
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(Cell));
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CellIndex
{
    [ModuleInitializer]
    public static void Register() => IndexRegistry.Register<Cell, FullCellId, CellScopeComponent>();
}
