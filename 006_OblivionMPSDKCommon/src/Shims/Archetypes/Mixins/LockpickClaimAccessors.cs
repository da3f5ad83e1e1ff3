/*
 * Exposes the RefId and Picker fields of LockpickClaimComponent through static helpers over an
 * EntityHandle. Each field gets three helpers. The getter reads the component. The setter writes
 * that one field through handle.Write with its field id. The TryGet returns false and a default
 * value when the component is missing. Components is a ComponentSet of just this component.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Api.Idents;
using StateFields = BraviLor.Relay.Common.Oblivion.ECS.Components.LockpickClaimComponent.Fields;
using LockpickClaimComponent = BraviLor.Relay.Common.Oblivion.ECS.Components.LockpickClaimComponent;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class LockpickClaimAccessors
{
    public static ComponentSet Components { get; } =
        ComponentSet.Of<LockpickClaimComponent>();

    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<LockpickClaimComponent>();

    public static uint GetRefId(in EntityHandle handle)
        => handle.GetComponent<LockpickClaimComponent>().RefId;

    public static void SetRefId(in EntityHandle handle, uint value)
        => handle.Write<LockpickClaimComponent, uint>(StateFields.RefId, value);

    /// <summary>
    /// A missing component gives false with value 0. Because 0 is also an ordinary uint, only the
    /// return value tells the two cases apart.
    /// </summary>
    public static bool TryGetRefId(in EntityHandle handle, out uint value)
    {
        if (handle.TryGetComponent<LockpickClaimComponent>(out var state))
        {
            value = state.RefId;
            return true;
        }

        value = default;
        return false;
    }

    public static PlayerId GetPicker(in EntityHandle handle)
        => handle.GetComponent<LockpickClaimComponent>().Picker;

    public static void SetPicker(in EntityHandle handle, PlayerId value)
        => handle.Write<LockpickClaimComponent, PlayerId>(StateFields.Picker, value);

    /// <summary>
    /// On false, the out value is default(PlayerId). Test the return value before treating it as a
    /// real picker.
    /// </summary>
    public static bool TryGetPicker(in EntityHandle handle, out PlayerId value)
    {
        if (handle.TryGetComponent<LockpickClaimComponent>(out var state))
        {
            value = state.Picker;
            return true;
        }

        value = default;
        return false;
    }
}
