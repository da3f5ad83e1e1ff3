/*
 * Reads and writes the IsDisabled and IsDestroyed flags of PresenceComponent on an entity handle.
 * Getters go through GetComponent, and setters go through handle.Write with keys from
 * PresenceComponent.Fields. The TryGet variants return false and a false flag when the component
 * is absent. The two flags are independent here, so an entity may be disabled, destroyed, both or
 * neither.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using BraviLor.Api.Idents;
using BraviLor.Native.Container;
using BraviLor.Relay.Common.Oblivion;
using BraviLor.Relay.Common.Oblivion.ECS.Components;
using BraviLor.Relay.Common.Oblivion.ECS.Values;
using BraviLor.SDK.Archetypes;
using BraviLor.SDK.Entities;

namespace OblivionMP.SDK.Common.Archetypes.Mixins
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public static class PresenceAccessors
    {
        public static bool Has(in EntityHandle handle)
            => handle.HasComponent<PresenceComponent>();

        public static bool GetIsDisabled(in EntityHandle handle) => handle.GetComponent<PresenceComponent>().IsDisabled;

        public static void SetIsDisabled(
            in EntityHandle handle,
            bool value
        )
        {
            // Only the IsDisabled field is written, under its own key; IsDestroyed is left
            // untouched.
            handle.Write<
                PresenceComponent,
                bool
            >(PresenceComponent.Fields.IsDisabled, value);
        }

        /// <summary>
        /// A false flag from a missing component looks the same as an enabled entity, so the bool
        /// result must be checked.
        /// </summary>
        public static bool TryGetIsDisabled(in EntityHandle handle, out bool value)
        {
            if (handle.TryGetComponent<PresenceComponent>(out var component))
            {
                value = component.IsDisabled;
                return true;
            }

            value = default;
            return false;
        }

        public static bool GetIsDestroyed(in EntityHandle handle) => handle.GetComponent<PresenceComponent>().IsDestroyed;

        public static void SetIsDestroyed(
            in EntityHandle handle,
            bool value
        )
        {
            handle.Write<
                PresenceComponent,
                bool
            >(PresenceComponent.Fields.IsDestroyed, value);
        }

        public static bool TryGetIsDestroyed(in EntityHandle handle, out bool value)
        {
            if (handle.TryGetComponent<PresenceComponent>(out var component))
            {
                value = component.IsDestroyed;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Built once by the static initializer, holding PresenceComponent alone.
        /// </summary>
        public static ComponentSet Components { get; } = ComponentSet.Of
        <
            PresenceComponent
        >();
    }
}
