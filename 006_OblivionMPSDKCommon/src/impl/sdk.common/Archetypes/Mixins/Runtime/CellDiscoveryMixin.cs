/*
 * Gives access to the IsDiscovered flag in a CellDiscoveryComponent, first on a raw EntityHandle
 * and then on a Core.Cell value. The Cell methods turn the cell into a handle with EntityHandle.Of
 * and forward to the handle accessors, so both paths reach the same component field. At module
 * load, Register attaches the component set to the Cell archetype through
 * ArchetypeRegistry.Extend.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMp.Sdk.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellDiscoveryAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>();
    public static bool GetIsDiscovered(in EntityHandle handle) => handle.GetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>().IsDiscovered;
    public static void SetIsDiscovered(in EntityHandle handle, bool value) => handle.Write(BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent.Fields.IsDiscovered, value);
    /// <summary>
    /// A false result also leaves value false, the bool default, so only the return value separates
    /// a missing component from an undiscovered cell.
    /// </summary>
    public static bool TryGetIsDiscovered(in EntityHandle handle, out bool value) { if (handle.TryGetComponent<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>(out var c)) { value = c.IsDiscovered; return true; } value = default; return false; }
    public static ComponentSet Components { get; } = ComponentSet.Of<BraviLor.Relay.Common.Oblivion.ECS.Components.CellDiscoveryComponent>();
}

[EditorBrowsable(EditorBrowsableState.Never)]
public static class CellDiscoveryOnCell
{
    public static bool get_IsDiscovered(in BraviLor.SDK.Archetypes.Core.Cell shape) => CellDiscoveryAccessors.GetIsDiscovered(EntityHandle.Of(shape));
    public static void set_IsDiscovered(in BraviLor.SDK.Archetypes.Core.Cell shape, bool value) => CellDiscoveryAccessors.SetIsDiscovered(EntityHandle.Of(shape), value);
    /// <summary>
    /// Extension form of set_IsDiscovered, allowing cell.SetIsDiscovered(true) on a cell value;
    /// both forward to the same handle setter.
    /// </summary>
    public static void SetIsDiscovered(this in BraviLor.SDK.Archetypes.Core.Cell shape, bool value) => CellDiscoveryAccessors.SetIsDiscovered(EntityHandle.Of(shape), value);
}

[EditorBrowsable(EditorBrowsableState.Never)]
internal static class CellDiscoveryExtends
{
    /// <summary>
    /// ModuleInitializer makes the runtime call Register once, when this module loads and before
    /// other code in it runs, so no caller has to register the extension by hand.
    /// </summary>
    [System.Runtime.CompilerServices.ModuleInitializer]
    public static void Register() =>
        ArchetypeRegistry.Extend(typeof(BraviLor.SDK.Archetypes.Core.Cell), typeof(CellDiscovery), CellDiscoveryAccessors.Components);
}
