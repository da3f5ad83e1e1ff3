/*
 * Reads and writes the Level and IsLocked fields of LockComponent on an entity through static
 * helpers over an EntityHandle. The getters read the component directly, and the setters write one
 * field through handle.Write keyed by its field id. The TryGet variants return false with a
 * default value when the entity lacks the component.
 */
using System.ComponentModel;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;
using StateFields = BraviLor.Relay.Common.Oblivion.ECS.Components.LockComponent.Fields;
using LockComponent = BraviLor.Relay.Common.Oblivion.ECS.Components.LockComponent;

namespace OblivionMP.SDK.Common.Archetypes.Mixins;

[EditorBrowsable(EditorBrowsableState.Never)]
public static class LockStateAccessors
{
    public static ComponentSet Components { get; } =
        ComponentSet.Of<LockComponent>();

    public static bool Has(in EntityHandle handle)
        => handle.HasComponent<LockComponent>();

    public static int GetLevel(in EntityHandle handle)
        => handle.GetComponent<LockComponent>().Level;

    public static void SetLevel(in EntityHandle handle, int value)
        => handle.Write<LockComponent, int>(StateFields.Level, value);

    /// <summary>
    /// When the component is absent, value becomes 0, which looks like an ordinary level. Check the
    /// return value before using it.
    /// </summary>
    public static bool TryGetLevel(in EntityHandle handle, out int value)
    {
        if (handle.TryGetComponent<LockComponent>(out var state))
        {
            value = state.Level;
            return true;
        }

        value = default;
        return false;
    }

    public static bool GetIsLocked(in EntityHandle handle)
        => handle.GetComponent<LockComponent>().IsLocked;

    public static void SetIsLocked(in EntityHandle handle, bool value)
        => handle.Write<LockComponent, bool>(StateFields.IsLocked, value);

    /// <summary>
    /// On false, value is also false. Only the return value separates "no LockComponent" from "not
    /// locked".
    /// </summary>
    public static bool TryGetIsLocked(in EntityHandle handle, out bool value)
    {
        if (handle.TryGetComponent<LockComponent>(out var state))
        {
            value = state.IsLocked;
            return true;
        }

        value = default;
        return false;
    }

}
