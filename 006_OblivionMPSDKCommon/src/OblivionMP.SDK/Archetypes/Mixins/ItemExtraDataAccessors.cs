/*
 * Accessors over DroppedItemExtraDataComponent for two float fields, Durability and Charge. Each
 * has a getter, a setter that writes through handle.Write with the component's field constant, and
 * a TryGet variant that does one lookup. Components is the one-component set this mixin
 * contributes.
 */
using System.ComponentModel;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class ItemExtraDataAccessors
{
    public static bool Has(in EntityHandle handle) => handle.HasComponent<DroppedItemExtraDataComponent>();

    public static float GetDurability(in EntityHandle handle)
        => handle.GetComponent<DroppedItemExtraDataComponent>().Durability;
    public static void SetDurability(in EntityHandle handle, float value)
        => handle.Write<DroppedItemExtraDataComponent, float>(DroppedItemExtraDataComponent.Fields.Durability, value);

    /// <summary>
    /// When the component is absent, value becomes 0f and the result is false; a stored Durability
    /// of 0 shows up with a true result.
    /// </summary>
    public static bool TryGetDurability(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<DroppedItemExtraDataComponent>(out var c))
        {
            value = c.Durability;
            return true;
        }
        value = default;
        return false;
    }

    public static float GetCharge(in EntityHandle handle)
        => handle.GetComponent<DroppedItemExtraDataComponent>().Charge;
    public static void SetCharge(in EntityHandle handle, float value)
        => handle.Write<DroppedItemExtraDataComponent, float>(DroppedItemExtraDataComponent.Fields.Charge, value);

    /// <summary>
    /// Uses the same fallback as TryGetDurability: 0f with false when the component is missing.
    /// </summary>
    public static bool TryGetCharge(in EntityHandle handle, out float value)
    {
        if (handle.TryGetComponent<DroppedItemExtraDataComponent>(out var c))
        {
            value = c.Charge;
            return true;
        }
        value = default;
        return false;
    }

    public static ComponentSet Components { get; } = ComponentSet.Of<DroppedItemExtraDataComponent>();
}
