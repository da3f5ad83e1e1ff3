/*
 * Wraps an entity carrying AreaScopeComponent as a typed Area view whose properties read and write
 * through AreaAccessors. Reads return the component's field directly. Writes copy the component,
 * pass the copy through EntityHandle.Write with the default WriteKind, and only when that returns
 * true push the copy back with ReplaceIndexed, keyed by AreaId. Two module initializers declare
 * the archetype and register its AreaId index when the assembly loads.
 */
namespace BraviLor.SDK.Archetypes.Core;

using System.Buffers;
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

[Archetype(Replication = Replication.OwnershipBased)]
[ExplicitComponent(typeof(AreaScopeComponent))]
public readonly partial struct Area : IScope
{
    /// <summary>
    /// Marked as the index key, and AreaIndex registers the matching index, so lookups by AreaId
    /// rely on setters going through ReplaceIndexed.
    /// </summary>
    [Index]
    public AreaId AreaId
    {
        get => AreaAccessors.GetAreaId(in _handle);
        set => AreaAccessors.SetAreaId(in _handle, value);
    }

    public PlayerId MasterClient
    {
        get => AreaAccessors.GetMasterClient(in _handle);
        set => AreaAccessors.SetMasterClient(in _handle, value);
    }
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class AreaAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<AreaScopeComponent>();

    public static AreaId GetAreaId(in EntityHandle handle) => handle.GetComponent<AreaScopeComponent>().AreaId;

    public static void SetAreaId(in EntityHandle handle, AreaId value)
    {
        var component = handle.GetComponent<AreaScopeComponent>();
        // Write returns false when nothing was written; returning early leaves the stored
        // component and the index untouched.
        if (!handle.Write(ref component, AreaScopeComponent.Fields.AreaId, value, default(WriteKind))) return;
        handle.ReplaceIndexed<AreaScopeComponent, AreaId>(in component);
    }

    public static bool TryGetAreaId(in EntityHandle handle, out AreaId value)
    {
        // Unlike GetAreaId, this does not need the component to exist: without it, value is
        // default and the result is false.
        if (handle.TryGetComponent<AreaScopeComponent>(out var component))
        {
            value = component.AreaId;
            return true;
        }
        value = default;
        return false;
    }

    public static PlayerId GetMasterClient(in EntityHandle handle) => handle.GetComponent<AreaScopeComponent>().MasterClient;

    public static void SetMasterClient(in EntityHandle handle, PlayerId value)
    {
        var component = handle.GetComponent<AreaScopeComponent>();
        if (!handle.Write(ref component, AreaScopeComponent.Fields.MasterClient, value, default(WriteKind))) return;
        handle.ReplaceIndexed<AreaScopeComponent, AreaId>(in component);
    }

    public static bool TryGetMasterClient(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<AreaScopeComponent>(out var component))
        {
            value = component.MasterClient;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// Built once at type initialisation and shared by every caller, holding AreaScopeComponent as
    /// the archetype's only component.
    /// </summary>
    public static ComponentSet Components { get; } =
        ComponentSet.Archetype(true, new[] { ComponentSet.Of<AreaScopeComponent>() });
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class AreaDeclared
{
    [ModuleInitializer]
    public static void Register() => ArchetypeRegistry.Declare(typeof(Area));
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class AreaIndex
{
    [ModuleInitializer]
    public static void Register() => IndexRegistry.Register<Area, AreaId, AreaScopeComponent>();
}
