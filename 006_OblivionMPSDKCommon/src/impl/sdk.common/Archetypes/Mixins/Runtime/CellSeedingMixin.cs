/*
 * Exposes the two fields of a CellSeedingComponent, the IsSeeded flag and the RespawnedAtGameHours
 * float, first through an EntityHandle and then on Core.Cell values. Each Cell method converts the
 * cell with EntityHandle.Of and forwards to the matching handle accessor, so both layers reach the
 * same component. Setters name their field through a Fields descriptor rather than passing a whole
 * component. At module load, Register adds the component set to the Cell archetype through
 * ArchetypeRegistry.Extend.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellSeedingAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>();
    public static bool GetIsSeeded(in EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>().IsSeeded;
    public static void SetIsSeeded(in EntityHandle handle, bool value) => handle.Write(BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent.Fields.IsSeeded, value);
    /// <summary>
    /// Returns false with value false when the component is absent, so only the return value
    /// separates an unseeded cell from one with no seeding component.
    /// </summary>
    public static bool TryGetIsSeeded(in EntityHandle handle, out bool value) { if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>(out var c)) { value = c.IsSeeded; return true; } value = default; return false; }
    /// <summary>
    /// Reads the same component as GetIsSeeded; where the component may be missing,
    /// TryGetRespawnedAtGameHours reports that through its return value instead.
    /// </summary>
    public static float GetRespawnedAtGameHours(in EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>().RespawnedAtGameHours;
    public static void SetRespawnedAtGameHours(in EntityHandle handle, float value) => handle.Write(BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent.Fields.RespawnedAtGameHours, value);
    /// <summary>
    /// On absence value is 0f, the float default, which is also a storable time, so rely on the
    /// returned bool rather than on value.
    /// </summary>
    public static bool TryGetRespawnedAtGameHours(in EntityHandle handle, out float value) { if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>(out var c)) { value = c.RespawnedAtGameHours; return true; } value = default; return false; }
    public static ComponentSet Components { get; } = ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CellSeedingComponent>();
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellSeedingOnCell
{
    public static bool get_IsSeeded(in BraviLor.SDK.Archetypes.Core.Cell shape) => CellSeedingAccessors.GetIsSeeded(EntityHandle.Of(shape));
    public static void set_IsSeeded(in BraviLor.SDK.Archetypes.Core.Cell shape, bool value) => CellSeedingAccessors.SetIsSeeded(EntityHandle.Of(shape), value);
    public static void SetIsSeeded(this in BraviLor.SDK.Archetypes.Core.Cell shape, bool value) => CellSeedingAccessors.SetIsSeeded(EntityHandle.Of(shape), value);
    /// <summary>
    /// Each get_/set_ method takes the cell by in reference and builds a handle with
    /// EntityHandle.Of on every call; nothing is kept between calls.
    /// </summary>
    public static float get_RespawnedAtGameHours(in BraviLor.SDK.Archetypes.Core.Cell shape) => CellSeedingAccessors.GetRespawnedAtGameHours(EntityHandle.Of(shape));
    public static void set_RespawnedAtGameHours(in BraviLor.SDK.Archetypes.Core.Cell shape, float value) => CellSeedingAccessors.SetRespawnedAtGameHours(EntityHandle.Of(shape), value);
    public static void SetRespawnedAtGameHours(this in BraviLor.SDK.Archetypes.Core.Cell shape, float value) => CellSeedingAccessors.SetRespawnedAtGameHours(EntityHandle.Of(shape), value);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CellSeedingExtends
{
    /// <summary>
    /// Runs once at module load, before other code in the module, registering CellSeeding as an
    /// extension of the Cell archetype with the one-component set from
    /// CellSeedingAccessors.Components.
    /// </summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    public static void Register() =>
        ArchetypeRegistry.Extend(typeof(BraviLor.SDK.Archetypes.Core.Cell), typeof(CellSeeding), CellSeedingAccessors.Components);
}
