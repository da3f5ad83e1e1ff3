/*
 * Reads and writes the uint RefId held in RefIdComponent on an entity handle. GetRefId reads
 * through GetComponent, and SetRefId writes through handle.Write with the Fields.RefId key.
 * TryGetRefId returns false and 0 when the component is absent.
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
    public static class RefIdMixinAccessors
    {
        public static bool Has(in EntityHandle handle)
            => handle.HasComponent<RefIdComponent>();

        public static uint GetRefId(in EntityHandle handle) => handle.GetComponent<RefIdComponent>().RefId;

        public static void SetRefId(
            in EntityHandle handle,
            uint value
        )
        {
            handle.Write<
                RefIdComponent,
                uint
            >(RefIdComponent.Fields.RefId, value);
        }

        /// <summary>
        /// On a miss value is 0, so a true return is the only proof that the component exists.
        /// </summary>
        public static bool TryGetRefId(in EntityHandle handle, out uint value)
        {
            if (handle.TryGetComponent<RefIdComponent>(out var component))
            {
                value = component.RefId;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Built once by the static initializer, containing only RefIdComponent.
        /// </summary>
        public static ComponentSet Components { get; } = ComponentSet.Of
        <
            RefIdComponent
        >();
    }
}
