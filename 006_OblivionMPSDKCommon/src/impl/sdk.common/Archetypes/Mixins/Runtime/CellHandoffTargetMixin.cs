/*
 * Reads and writes the FullCellId stored in an entity's CellHandoffTargetComponent through an
 * EntityHandle, and exposes a component set holding just that type. GetCell reads the component
 * and returns its Cell field, while SetCell names the field through the Fields.Cell descriptor.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellHandoffTargetAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>();
    public static BraviLor.Api.Idents.FullCellId GetCell(in EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>().Cell;
    public static void SetCell(in EntityHandle handle, BraviLor.Api.Idents.FullCellId value) => handle.Write(BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent.Fields.Cell, value);
    /// <summary>
    /// When the entity lacks the component, returns false and sets value to default(FullCellId), so
    /// check the result before using value.
    /// </summary>
    public static bool TryGetCell(in EntityHandle handle, out BraviLor.Api.Idents.FullCellId value) { if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>(out var c)) { value = c.Cell; return true; } value = default; return false; }
    public static ComponentSet Components { get; } = ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CellHandoffTargetComponent>();
}
