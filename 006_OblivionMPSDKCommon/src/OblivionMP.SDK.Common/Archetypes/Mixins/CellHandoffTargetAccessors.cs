/*
 * Gives handle-based access to the Cell field of CellHandoffTargetComponent, which is a
 * FullCellId. It offers a presence check, a direct read, a field-level write through the Fields
 * descriptor, and a Try read for entities that may lack the component.
 */
using System.Buffers.Binary;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Archetypes.Core;
using BraviLor.SDK.Entities;
using BraviLor.Api.Idents;
using BraviLor.Relay.Common.Oblivion.ECS.Components;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

/// <summary>
/// Accessors for the
/// <see cref="BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent"/> component.
/// </summary>
[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellHandoffTargetAccessors
{
    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>();

    /// <summary>
    /// No presence check is made here, so use TryGetCell when the component may be missing.
    /// </summary>
    public static FullCellId GetCell(in EntityHandle handle)
        => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>().Cell;

    /// <summary>
    /// Targets the Cell field descriptor and passes only the new FullCellId.
    /// </summary>
    public static void SetCell(in EntityHandle handle, FullCellId value)
        => handle.Write(
            BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent.Fields.Cell,
            value);

    public static bool TryGetCell(in EntityHandle handle, out FullCellId value)
    {
        if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>(out var c))
        {
            value = c.Cell;
            return true;
        }
        // A missing component gives false, with value set to default(FullCellId).
        value = default;
        return false;
    }

    /// <summary>
    /// ComponentSet containing only CellHandoffTargetComponent, in the form
    /// ArchetypeRegistry.Extend takes.
    /// </summary>
    public static global::BraviLor.SDK.Archetypes.ComponentSet Components { get; }
        = global::BraviLor.SDK.Archetypes.ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>();
}
