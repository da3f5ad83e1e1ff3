/*
 * Reads and writes the two fields of RiddenByComponent on an entity handle: Rider as a PlayerId
 * and RiderRefId as a uint. Getters go through GetComponent, and setters go through handle.Write
 * with keys from RiddenByComponent.Fields. The TryGet variants return false and a default value
 * when the component is missing. The two fields are set by separate calls, and nothing here keeps
 * Rider and RiderRefId in step, so changing the rider means calling both setters.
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
    public static class RiddenByAccessors
    {
        public static bool Has(in EntityHandle handle)
            => handle.HasComponent<RiddenByComponent>();

        public static PlayerId GetRider(in EntityHandle handle) => handle.GetComponent<RiddenByComponent>().Rider;

        public static void SetRider(
            in EntityHandle handle,
            BraviLor.Api.Idents.PlayerId value
        )
        {
            // Only the Rider field is written; RiderRefId keeps its old value until SetRiderRefId
            // is called.
            handle.Write<
                RiddenByComponent,
                BraviLor.Api.Idents.PlayerId
            >(RiddenByComponent.Fields.Rider, value);
        }

        /// <summary>
        /// A miss returns default(PlayerId), so use the bool result to tell "no component" apart
        /// from a stored default id.
        /// </summary>
        public static bool TryGetRider(in EntityHandle handle, out BraviLor.Api.Idents.PlayerId value)
        {
            if (handle.TryGetComponent<RiddenByComponent>(out var component))
            {
                value = component.Rider;
                return true;
            }

            value = default;
            return false;
        }

        public static uint GetRiderRefId(in EntityHandle handle) => handle.GetComponent<RiddenByComponent>().RiderRefId;

        public static void SetRiderRefId(
            in EntityHandle handle,
            uint value
        )
        {
            handle.Write<
                RiddenByComponent,
                uint
            >(RiddenByComponent.Fields.RiderRefId, value);
        }

        /// <summary>
        /// On a miss value is 0, the same as a stored RiderRefId of 0.
        /// </summary>
        public static bool TryGetRiderRefId(in EntityHandle handle, out uint value)
        {
            if (handle.TryGetComponent<RiddenByComponent>(out var component))
            {
                value = component.RiderRefId;
                return true;
            }

            value = default;
            return false;
        }

        public static ComponentSet Components { get; } = ComponentSet.Of
        <
            RiddenByComponent
        >();
    }
}
