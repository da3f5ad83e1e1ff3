/*
 * Registers the area-tier components. The save-layer component starts as SaveLayer.Area. The time
 * and weather components are registered without an initial value.
 */
using BraviLor.Api.ECS.Registry;
using BraviLor.Api.Saves;

namespace BraviLor.Relay.Common.Oblivion.ECS.Registry;

/// <summary>
/// Area-tier archetype components.
/// </summary>
internal class OblivionAreaRegistration : IAreaComponentRegistration
{
    public void Register(IAreaComponentRegistry registry)
    {
        // The SaveLayer.Area value is what separates this set from the cell-tier set, which
        // registers the same component type with SaveLayer.Cell.
        registry.RegisterComponent<SaveLayerComponent>(new SaveLayerComponent(SaveLayer.Area));
        registry.RegisterComponent<Components.TimeComponent>();
        registry.RegisterComponent<Components.WeatherComponent>();
    }
}
