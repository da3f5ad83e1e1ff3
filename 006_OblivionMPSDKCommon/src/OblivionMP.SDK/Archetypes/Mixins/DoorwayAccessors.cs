/*
 * Accessors for the IsOpen flag of DoorwayComponent: Has checks presence, GetIsOpen reads and
 * SetIsOpen writes through handle.Write with the component's field constant. Components names the
 * set this mixin adds.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class DoorwayAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<DoorwayComponent>();

    public static bool GetIsOpen(in EntityHandle handle)
        => handle.GetComponent<DoorwayComponent>().IsOpen;
    public static void SetIsOpen(in EntityHandle handle, bool value)
        => handle.Write<DoorwayComponent, bool>(DoorwayComponent.Fields.IsOpen, value);

    /// <summary>
    /// Returns false, with value set to false, when the entity has no DoorwayComponent, so only the
    /// return value tells a missing component from a closed doorway.
    /// </summary>
    public static bool TryGetIsOpen(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<DoorwayComponent>(out var c))
        {
            value = c.IsOpen;
            return true;
        }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<DoorwayComponent>();
}
