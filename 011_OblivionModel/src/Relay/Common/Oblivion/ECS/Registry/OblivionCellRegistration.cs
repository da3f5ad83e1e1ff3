/*
 * Registers the cell-tier components. The save-layer component starts as SaveLayer.Cell. The
 * discovery and seeding components are registered without an initial value.
 */
using BraviLor.Api.ECS.Registry;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Registry;

/// <summary>
/// Cell-tier archetype components.
/// </summary>
internal class OblivionCellRegistration : ICellComponentRegistration
{
    public void Register(ICellComponentRegistry registry)
    {
        registry.RegisterComponent<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Cell));
        registry.RegisterComponent<Components.CellDiscoveryComponent>();
        registry.RegisterComponent<Components.CellSeedingComponent>();
    }
}
