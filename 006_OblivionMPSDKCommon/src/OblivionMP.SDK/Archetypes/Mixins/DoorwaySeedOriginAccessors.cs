/*
 * Accessors for the IsOpenByDefault flag and the LinkedRefId number of DoorwaySeedOriginComponent.
 * Each field has a getter, a setter that writes through handle.Write by field constant, and a
 * TryGet variant. Components is the single-component set for this mixin.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class DoorwaySeedOriginAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<DoorwaySeedOriginComponent>();

    public static bool GetIsOpenByDefault(in EntityHandle handle)
        => handle.GetComponent<DoorwaySeedOriginComponent>().IsOpenByDefault;
    public static void SetIsOpenByDefault(in EntityHandle handle, bool value)
        => handle.Write<DoorwaySeedOriginComponent, bool>(DoorwaySeedOriginComponent.Fields.IsOpenByDefault, value);

    /// <summary>
    /// A false result means the component is absent; value is then false, the same as a stored
    /// IsOpenByDefault of false, so check the return value.
    /// </summary>
    public static bool TryGetIsOpenByDefault(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<DoorwaySeedOriginComponent>(out var c))
        {
            value = c.IsOpenByDefault;
            return true;
        }
        value = default;
        return false;
    }

    public static uint GetLinkedRefId(in EntityHandle handle)
        => handle.GetComponent<DoorwaySeedOriginComponent>().LinkedRefId;
    public static void SetLinkedRefId(in EntityHandle handle, uint value)
        => handle.Write<DoorwaySeedOriginComponent, uint>(DoorwaySeedOriginComponent.Fields.LinkedRefId, value);

    /// <summary>
    /// On a missing component value is 0, so 0 alone does not tell an absent component from a
    /// stored LinkedRefId of 0.
    /// </summary>
    public static bool TryGetLinkedRefId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<DoorwaySeedOriginComponent>(out var c))
        {
            value = c.LinkedRefId;
            return true;
        }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<DoorwaySeedOriginComponent>();
}
