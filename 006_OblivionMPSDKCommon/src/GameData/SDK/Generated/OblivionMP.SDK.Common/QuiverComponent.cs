/*
 * Reads and writes the HasQuiver flag and the ArrowCount of QuiverComponent on an entity handle.
 * Getters use GetComponent, and setters use handle.Write with keys from QuiverComponent.Fields.
 * The TryGet variants return false with a default value when the component is missing. The two
 * fields are written separately, and neither setter checks the other, so ArrowCount can be
 * non-zero while HasQuiver is false.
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
    public static class QuiverAccessors
    {
        public static bool Has(in EntityHandle handle)
            => handle.HasComponent<QuiverComponent>();

        public static bool GetHasQuiver(in EntityHandle handle) => handle.GetComponent<QuiverComponent>().HasQuiver;

        public static void SetHasQuiver(
            in EntityHandle handle,
            bool value
        )
        {
            handle.Write<
                QuiverComponent,
                bool
            >(QuiverComponent.Fields.HasQuiver, value);
        }

        public static bool TryGetHasQuiver(in EntityHandle handle, out bool value)
        {
            if (handle.TryGetComponent<QuiverComponent>(out var component))
            {
                value = component.HasQuiver;
                return true;
            }

            value = default;
            return false;
        }

        public static int GetArrowCount(in EntityHandle handle) => handle.GetComponent<QuiverComponent>().ArrowCount;

        /// <summary>
        /// ArrowCount is a signed int, and SetArrowCount passes the value through without a range
        /// check, so a negative count is written as given.
        /// </summary>
        public static void SetArrowCount(
            in EntityHandle handle,
            int value
        )
        {
            handle.Write<
                QuiverComponent,
                int
            >(QuiverComponent.Fields.ArrowCount, value);
        }

        /// <summary>
        /// A miss gives false and 0, the same count as an empty quiver, so rely on the return
        /// value.
        /// </summary>
        public static bool TryGetArrowCount(in EntityHandle handle, out int value)
        {
            if (handle.TryGetComponent<QuiverComponent>(out var component))
            {
                value = component.ArrowCount;
                return true;
            }

            value = default;
            return false;
        }

        /// <summary>
        /// Built once by the static initializer, listing only QuiverComponent.
        /// </summary>
        public static ComponentSet Components { get; } = ComponentSet.Of
        <
            QuiverComponent
        >();
    }
}
