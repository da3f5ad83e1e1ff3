/*
 * Gives handle-based access to the two fields of CellSeedingComponent: the IsSeeded flag and the
 * RespawnedAtGameHours float. Each field has a direct read, a write aimed at its own Fields
 * descriptor, and a Try read that reports whether the component exists. CellSeedingOnCell builds
 * its Cell properties on these methods.
 */
using System.Buffers.Binary;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Accessors for the
/// <see cref="BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent"/> component.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellSeedingAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>();

    /// <summary>
    /// Reads straight from the component, with no presence check.
    /// </summary>
    public static bool GetIsSeeded(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>().IsSeeded;

    public static void SetIsSeeded(in EntityHandle handle, bool value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent.Fields.IsSeeded,
            value);

    /// <summary>
    /// An absent component yields false with value false, which matches an unseeded cell, so the
    /// return value is the only way to tell them apart.
    /// </summary>
    public static bool TryGetIsSeeded(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>(out var c))
        {
            value = c.IsSeeded;
            return true;
        }
        value = default;
        return false;
    }

    public static float GetRespawnedAtGameHours(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>().RespawnedAtGameHours;

    /// <summary>
    /// Writes only through the RespawnedAtGameHours descriptor, separately from IsSeeded.
    /// </summary>
    public static void SetRespawnedAtGameHours(in EntityHandle handle, float value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent.Fields.RespawnedAtGameHours,
            value);

    /// <summary>
    /// An absent component yields false with value 0f. A present component can also hold 0f, so
    /// check the return value and not the number.
    /// </summary>
    public static bool TryGetRespawnedAtGameHours(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>(out var c))
        {
            value = c.RespawnedAtGameHours;
            return true;
        }
        value = default;
        return false;
    }

    /// <summary>
    /// ComponentSet containing only CellSeedingComponent, in the form ArchetypeRegistry.Extend
    /// takes.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; }
        = global::BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>();
}
