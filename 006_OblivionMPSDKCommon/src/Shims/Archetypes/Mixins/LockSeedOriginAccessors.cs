/*
 * Exposes the Key and IsLeveled fields of LockSeedOriginComponent through static helpers over an
 * EntityHandle. Each field gets three helpers. The getter reads the component directly. The setter
 * writes that single field through handle.Write with its field id. The TryGet reports whether the
 * component is present. Components is a ComponentSet holding only this component.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using BraviLor.Relay.Common.Oblivion;
using StateFields = BraviLor.Relay.Common.Oblivion.ECS.Components.LockSeedOriginComponent.Fields;
using LockSeedOriginComponent = BraviLor.Relay.Common.Oblivion.ECS.Components.LockSeedOriginComponent;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class LockSeedOriginAccessors
{
    public static ComponentSet Components { get; } =
        ComponentSet.Of<LockSeedOriginComponent>();

    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<LockSeedOriginComponent>();

    public static FormId GetKey(in EntityHandle handle)
        => handle.GetComponent<LockSeedOriginComponent>().Key;

    public static void SetKey(in EntityHandle handle, FormId value)
        => handle.Write<LockSeedOriginComponent, FormId>(StateFields.Key, value);

    /// <summary>
    /// Uses TryGetComponent, so a missing component gives false and value = default(FormId) instead
    /// of a direct GetComponent read.
    /// </summary>
    public static bool TryGetKey(in EntityHandle handle, out FormId value)
    {
        if (handle.TryGetComponent<LockSeedOriginComponent>(out var state))
        {
            value = state.Key;
            return true;
        }

        value = default;
        return false;
    }

    public static bool GetIsLeveled(in EntityHandle handle)
        => handle.GetComponent<LockSeedOriginComponent>().IsLeveled;

    public static void SetIsLeveled(in EntityHandle handle, bool value)
        => handle.Write<LockSeedOriginComponent, bool>(StateFields.IsLeveled, value);

    /// <summary>
    /// A false return means the component is absent. Since value is also false then, only the
    /// return value separates that case from IsLeveled being false.
    /// </summary>
    public static bool TryGetIsLeveled(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<LockSeedOriginComponent>(out var state))
        {
            value = state.IsLeveled;
            return true;
        }

        value = default;
        return false;
    }

}
