/*
 * Gives handle-based access to the IsDiscovered flag of CellDiscoveryComponent. It offers a
 * presence check, a direct read, a field-level write and a Try read that reports whether the
 * component exists.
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
/// <see cref="BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent"/> component.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellDiscoveryAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>();

    /// <summary>
    /// Reads without checking for the component. The IsDiscovered getter in CellDiscoveryOnCell
    /// calls this on a Cell's handle.
    /// </summary>
    public static bool GetIsDiscovered(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>().IsDiscovered;

    public static void SetIsDiscovered(in EntityHandle handle, bool value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent.Fields.IsDiscovered,
            value);

    public static bool TryGetIsDiscovered(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>(out var c))
        {
            value = c.IsDiscovered;
            return true;
        }
        // With no component, this returns false and sets value to false, so callers must check the
        // result to tell an absent component from an undiscovered cell.
        value = default;
        return false;
    }

    /// <summary>
    /// CellDiscoveryExtends passes this to ArchetypeRegistry.Extend, attaching the component to the
    /// Cell archetype.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; }
        = global::BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>();
}
